// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.Grid
{
    public class SessionMemoryHelper
    {
        public dynamic ApplyLayoutSessionState(params object[] args) { return null; }
        public dynamic CreateLayoutSessionState(params object[] args) { return null; }
    }
}
