// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    /// <summary>
    /// Creates the grid of a view. The stand-in's grid shows no rows of its own: the supports the
    /// provider offers (browsing, columns, ...) are not asked, so the view's rows stay in its model.
    /// </summary>
    public static class BrowsableGridCreator
    {
        public static Siemens.Automation.UI.Controls.Grid.Grid CreateGrid(params object[] args)
        {
            return new Siemens.Automation.UI.Controls.Grid.Grid();
        }

        public static dynamic UpdateGrid(params object[] args) { return null; }
    }
}
