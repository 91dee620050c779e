/*
 * Creates the view data for the Simatic element viewer grid. It maps column identifiers to cell
 * description factories and hands that map, with the column and browsing supports, to
 * StandardViewDataFactory.
 */
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.CellDescriptionFactories;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Support
{
    internal class OpcUaSimaticElementViewerCustomViewDataSupport : AbstractCustomViewDataSupport
    {
        protected override IViewData OnCreate(IColumnSupport columnSupport, IBrowsingSupport browsingSupport)
        {
            // The line-number factory gets the same identifier string that keys it in the map
            // below.
            LineNumberCellDescriptionFactory lineNumberCellDescriptionFactory = new LineNumberCellDescriptionFactory("_rowheadercolumn_");
            EmptyRowDescriptionFactory emptyRowDescriptionFactory = new EmptyRowDescriptionFactory();
            SimaticElementListNodeDescriptionFactory dataElementListNodeDescriptionFactory = new SimaticElementListNodeDescriptionFactory();
            // One SimaticElementListNodeDescriptionFactory instance serves all three of the
            // LocalData, DataBlockDataType and Value columns.
            IDictionary<string, ICellDescriptionFactory> dictionary = new Dictionary<string, ICellDescriptionFactory>()
            {
                { "_rowheadercolumn_", lineNumberCellDescriptionFactory },
                { "LocalData", dataElementListNodeDescriptionFactory },
                { "DataBlockDataType", dataElementListNodeDescriptionFactory },
                { "Value", dataElementListNodeDescriptionFactory }
            };
            return StandardViewDataFactory.Create(columnSupport, browsingSupport, dictionary);
        }
    }
}
