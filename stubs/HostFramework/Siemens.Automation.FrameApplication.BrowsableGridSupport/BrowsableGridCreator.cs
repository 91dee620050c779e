// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    /// <summary>
    /// Creates the grid of a view. The stand-in's grid shows no rows of its own: of the supports the
    /// provider offers only the initialization is asked, so the view's rows stay in its model.
    /// </summary>
    public static class BrowsableGridCreator
    {
        public static Siemens.Automation.UI.Controls.Grid.Grid CreateGrid(params object[] args)
        {
            var grid = new Siemens.Automation.UI.Controls.Grid.Grid();
            // the provider's initialization support lays the grid out and hooks the view's handlers
            foreach (object arg in args)
            {
                if ((arg as AbstractSupportCreatorProvider)?.GetService(typeof(IInitializationSupport)) is IInitializationSupport initialization)
                {
                    initialization.SetLayout(grid);
                }
            }
            return grid;
        }

        public static dynamic UpdateGrid(params object[] args) { return null; }
    }
}
