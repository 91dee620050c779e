// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    public static class StandardViewDataFactory
    {
        /// <summary>A view data of the rows the browsing support (the second argument) offers.</summary>
        public static dynamic Create(params object[] args) { return new StandardViewData(args.Length > 1 ? args[1] : null); }
    }
}
