/*
 * Builds the grid's view data by mapping column identifiers to cell description factories and
 * handing that map, with the column and browsing support, to StandardViewDataFactory. The row
 * header column maps to line numbering, while six node property columns share one
 * ListNodeDescriptionFactory built from the view kept by the constructor. Each OnCreate call
 * builds fresh factory instances.
 */
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.Columns;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CommonGridSupport
{
    /// <summary>
    ///     Common grid support for client and server editor.
    /// </summary>
    internal class OpcUaEditorCustomViewDataSupport : AbstractCustomViewDataSupport
    {
        /// <summary>
        /// Held from construction so that each OnCreate call can pass it to the node factory.
        /// </summary>
        private readonly IView m_View;

        /// <summary>
        ///     Initializes a new instance of the <see cref="OpcUaEditorCustomViewDataSupport"/> class.
        /// </summary>
        /// <param name="view">The view that contains the grid.</param>
        public OpcUaEditorCustomViewDataSupport(IView view)
        {
            m_View = view;
        }

        /// <summary>
        ///     Called when [create].
        /// </summary>
        /// <param name="columnSupport">The column support.</param>
        /// <param name="browsingSupport">The browsing support.</param>
        protected override IViewData OnCreate(IColumnSupport columnSupport, IBrowsingSupport browsingSupport)
        {
            // Its identifier matches the dictionary key below, tying the row header column to line
            // numbering.
            var lineNumberCellDescriptionFactory = new LineNumberCellDescriptionFactory("_rowheadercolumn_");
            var emptyRowDescriptionFactory = new EmptyRowDescriptionFactory();
            // One instance serves NodeId, NodeName, Type, AccessLevel, Description and BrowseName.
            var nodeDescriptionFactory = new ListNodeDescriptionFactory(m_View);

            // Keys are column identifiers; the collection initializer calls Add, so a repeated key
            // would throw ArgumentException when this map is built.
            var propertyDescriptionFactories = new Dictionary<string, ICellDescriptionFactory>
                                               {
                                                   {"_rowheadercolumn_", lineNumberCellDescriptionFactory},
                                                   {"NodeId", nodeDescriptionFactory},
                                                   {"NodeName", nodeDescriptionFactory},
                                                   {"Type", nodeDescriptionFactory},
                                                   {"AccessLevel", nodeDescriptionFactory},
                                                   {"Description", nodeDescriptionFactory},
                                                   {"BrowseName", nodeDescriptionFactory}
                                               };

            return StandardViewDataFactory.Create(columnSupport, browsingSupport, propertyDescriptionFactories);
        }
    }
}
