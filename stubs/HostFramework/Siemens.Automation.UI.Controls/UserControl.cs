// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls
{
    public class UserControl : System.Windows.Forms.UserControl
    {
        public dynamic AccessService(params object[] args) { return null; }
    }
}
