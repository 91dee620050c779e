// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls
{
    public class HelpIds
    {
        public dynamic GetHelpId(params object[] args) { return null; }
    }
}
