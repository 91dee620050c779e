/*
 * Builds the grid's view data by mapping column names to cell description factories. It passes
 * that map, together with the column support and the browsing support, to
 * StandardViewDataFactory.Create. The keys must match the ColumnName values declared by
 * OpcUaServerEditorColumnSupport.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport.Support
{
    /// <summary>
    /// Custom ViewDataSupport for editor interfaces browsable grid.
    /// Maps the row header column to line numbers and all node columns
    /// to the server node cell description factory.
    /// </summary>
    internal class OpcUaServerEditorCustomViewDataSupport : AbstractCustomViewDataSupport
    {
        protected override IViewData OnCreate(IColumnSupport columnSupport, IBrowsingSupport browsingSupport)
        {
            // The factory receives the same string that serves as its dictionary key below.
            var rowHeaderColumnDescriptionFactory = new LineNumberCellDescriptionFactory("_rowheadercolumn_");
            var emptyRowDescriptionFactory = new EmptyRowDescriptionFactory();
            var rowDescriptionFactory = new ServerListNodeDescriptionFactory();

            // A single ServerListNodeDescriptionFactory instance serves all eight node columns.
            // EmptyColumn and TrailingColumn have no entry here, although their column infos carry
            // factories of their own.
            var factories = new Dictionary<string, ICellDescriptionFactory>
            {
                { "_rowheadercolumn_", rowHeaderColumnDescriptionFactory },
                { "NodeId", rowDescriptionFactory },
                { "NodeName", rowDescriptionFactory },
                { "Type", rowDescriptionFactory },
                { "AccessLevel", rowDescriptionFactory },
                { "Description", rowDescriptionFactory },
                { "LocalData", rowDescriptionFactory },
                { "DataBlockDataType", rowDescriptionFactory },
                { "BrowseName", rowDescriptionFactory },
            };

            return StandardViewDataFactory.Create(columnSupport, browsingSupport, factories);
        }
    }
}
