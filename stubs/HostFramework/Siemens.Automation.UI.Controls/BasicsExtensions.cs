// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls
{
    public class BasicsExtensions
    {
        public dynamic GetService(params object[] args) { return null; }
    }
}
