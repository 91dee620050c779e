/*
 * Builds the grid's view data by mapping column names to cell description factories. That map is
 * handed, together with the column support and browsing support, to
 * StandardViewDataFactory.Create. A line-number factory serves the row header column, and a single
 * node factory serves the data columns.
 */
using System.Collections.Generic;

using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.CellDescriptionFactories;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.WelratorInterfaceEditor.GridSupport.Support
{
    internal class OpcUaWelratorEditorCustomViewDataSupport : AbstractCustomViewDataSupport
    {
        /// <summary>
        /// Passes the column support and browsing support through unchanged; only the factory map
        /// is built here.
        /// </summary>
        protected override IViewData OnCreate(IColumnSupport columnSupport, IBrowsingSupport browsingSupport)
        {
            // The key given to this factory is the same string used as its map key below, so keep
            // both spellings in step when renaming.
            var lineNumberCellDescriptionFactory = new LineNumberCellDescriptionFactory("_rowheadercolumn_");
            var emptyRowCellDescriptionFactory = new EmptyRowDescriptionFactory();
            var welratorEditorNodeCellDescriptionFactory = new SimaticEditorListNodeDescriptionFactory();


            // Keys must match the ColumnName values from OpcUaWelratorEditorColumnSupport.
            // EmptyColumn and TrailingColumn have no entry in this map. The same node factory
            // instance is shared by all of the node columns.
            IDictionary<string, ICellDescriptionFactory> cellDescriptionFactories = new Dictionary<string, ICellDescriptionFactory>
            {
                { "_rowheadercolumn_", lineNumberCellDescriptionFactory },
                { "BrowseName", welratorEditorNodeCellDescriptionFactory },
                { "NodeId", welratorEditorNodeCellDescriptionFactory },
                { "NodeName", welratorEditorNodeCellDescriptionFactory },
                { "Type", welratorEditorNodeCellDescriptionFactory },
                { "AccessLevel", welratorEditorNodeCellDescriptionFactory },
                { "LocalData", welratorEditorNodeCellDescriptionFactory },
                { "DataBlockDataType", welratorEditorNodeCellDescriptionFactory },
                { "Description", welratorEditorNodeCellDescriptionFactory }
            };

            // Every factory and the map are created inside OnCreate, so each call builds them anew
            // before handing them to the standard factory.
            return StandardViewDataFactory.Create(columnSupport, browsingSupport, cellDescriptionFactories);
        }
    }
}
