// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.BrowsableGridSupport
{
    /// <summary>
    /// Creates the grid of a view: its view data (the custom view data support's, else a standard one over the
    /// browsing support's rows), then the provider's initialization lays it out.
    /// </summary>
    public static class BrowsableGridCreator
    {
        public static Siemens.Automation.UI.Controls.Grid.Grid CreateGrid(params object[] args)
        {
            var grid = new Siemens.Automation.UI.Controls.Grid.Grid();
            // the provider's initialization support lays the grid out and hooks the view's handlers
            foreach (object arg in args)
            {
                if (arg is Siemens.Automation.Basics.IWorkingContext workingContext)
                {
                    grid.Services[typeof(Siemens.Automation.Basics.IWorkingContext)] = workingContext;
                }
                if (arg is AbstractSupportCreatorProvider provider)
                {
                    grid.DragDropSupport = provider.GetService(typeof(IDragDropSupport)) as IDragDropSupport;
                    var columns = provider.GetService(typeof(IColumnSupport)) as IColumnSupport;
                    var browsing = provider.GetService(typeof(IBrowsingSupport)) as IBrowsingSupport;
                    grid.Body.GridData = (provider.GetService(typeof(ICustomViewDataSupport)) as AbstractCustomViewDataSupport)?.Create(columns, browsing)
                        ?? (Siemens.Automation.UI.Controls.Grid.IViewData)Siemens.Automation.UI.Controls.Grid.StandardViewDataFactory.Create(columns, browsing, null);
                    foreach (BrowsableGridColumnInfo info in (columns as StandardColumnSupport)?.ColumnInfos() ?? new BrowsableGridColumnInfo[0])
                    {
                        grid.Body.Columns.Add(new Siemens.Automation.UI.Controls.Grid.Column { Identifier = info.ColumnName, Width = info.ColumnWidth, Visible = true });
                    }
                }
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
