// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls.Grid
{
    public static class SessionMemoryHelper
    {
        public static dynamic ApplyLayoutSessionState(params object[] args) { return null; }
        public static dynamic CreateLayoutSessionState(params object[] args) { return null; }
    }
}
