using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices.CommonDataModel.ObjectParts;
using Siemens.Automation.CommonServices.GenericBrowser.Extensions;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellEditors;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CommonGridSupport;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.Painters;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories
{
    /// <summary>
    /// Cell description factory for the read and write list rows in opc client grid.
    /// </summary>
    internal class ReadWriteListDescriptionFactory : ICellDescriptionFactory
    {
        #region ICellDescriptionFactory Members

        /// <summary>
        /// Creates the cell description for cells in grid.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="columnIdentifier">The column identifier.</param>
        /// <param name="rowIdentifier">The row identifier.</param>
        /// <returns>
        /// Returns the <see cref="Siemens.Automation.UI.Controls.Grid.CellDescription">cell description</see>
        /// </returns>
        public CellDescription CreateCellDescription(IViewData viewData,
                                                                                       string columnIdentifier,
                                                                                       IBrowsable rowIdentifier)
        {
            // The adapter is stored in a field and read by the helper methods, so this instance is
            // not reentrant; the adapter must be set before either branch runs.
            m_Adapter = rowIdentifier.PropertyAdapter(columnIdentifier);

            // Placeholder proxy rows get a read-only cell bound to an empty object instead of the
            // row.
            if (IsRowProxy(rowIdentifier))
            {
                return CreateReadOnlyRowDescription();
            }

            return CreateStandardRowDescription(rowIdentifier, columnIdentifier);
        }

        /// <summary>
        /// Determines whether the create alias data node is responsible
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="columnIdentifier">The column identifier.</param>
        /// <param name="rowIdentifier">The row identifier.</param>
        /// <returns>
        ///   <c>True</c> if is responsible; otherwise, <c>false</c>.
        /// </returns>
        /// <remarks>
        ///     The system asks for each cell if the cell description factory is responsible for this cell.
        ///     </remarks>
        public bool IsResponsible(IViewData viewData, string columnIdentifier, IBrowsable rowIdentifier)
        {
            // Claims every cell, so it must not share a lookup with factories that should win for
            // some cells.
            return true;
        }

        /// <summary>
        /// Returns true only for the five listed columns; BrowseName and any other identifier
        /// return false.
        /// </summary>
        private static bool IsValidListValid(string columnIdentifier)
        {
            var nodeId = columnIdentifier == "NodeId";
            var nodeHasAccess = columnIdentifier == "AccessLevel";
            var nodeAccess = columnIdentifier == "NodeName";
            var nodeAccessLevel = columnIdentifier == "Type";
            var nodeDescription = columnIdentifier == "Description";

            return nodeAccess || nodeId || nodeAccessLevel || nodeDescription || nodeHasAccess;
        }

        /// <summary>
        /// Creates the standard row description.
        /// </summary>
        /// <param name="rowIdent">The row ident.</param>
        /// <param name="columnIdent">The column ident.</param>
        /// <returns>The standard row description.</returns>
        private CellDescription CreateStandardRowDescription(IBrowsable rowIdent, string columnIdent)
        {
            var objectAttribute = new ObjectAttribute(rowIdent, columnIdent)
                                  {
                                      PropertyAdapter  = m_Adapter
                                  };

            CellDescription cellDescription;

            // Only the NodeName column gets the icon painter; the status code is fixed at None, so
            // no consistency icon appears on these rows.
            if (columnIdent == "NodeName")
            {
                cellDescription = new CellDescription(objectAttribute)
                                  {
                                      CellPainter = new ListNodeCellPainter(false, rowIdent, columnIdent, new IconProvider(), FeedbackMessageCodes.None),
                                      CellEditor = null,
                                      CellRestriction = CellRestrictions.ReadOnly
                                  };
            }
            else
            {
                // Every other column paints plain text and is read-only with no editor.
                cellDescription = new CellDescription(objectAttribute)
                                  {
                                      CellPainter = new StringCellPainter(),
                                      CellEditor = null,
                                      CellRestriction = CellRestrictions.ReadOnly
                                  };
            }


            return cellDescription;


        }

        /// <summary>
        /// Creates the read only row description.
        /// </summary>
        /// <returns>The read only row description.</returns>
        private CellDescription CreateReadOnlyRowDescription()
        {
            // The empty string stands in for the row object, so the cell reads through the stored
            // adapter and not through a row.
            var objectAttribute = new ObjectAttribute(string.Empty, "NodeName");
            objectAttribute.PropertyAdapter = m_Adapter;

            // An editor is attached, but the ReadOnly restriction still applies to the cell.
            var cellDescription = new CellDescription(objectAttribute)
                                  {
                                      CellPainter = new StringCellPainter(),
                                      CellEditor = new StringCellEditor(),
                                      CellRestriction = CellRestrictions.ReadOnly
                                  };
            return cellDescription;
        }

        private static bool IsRowProxy(IBrowsable browsable)
        {
            return browsable is OpcUaGridRowProxy;
        }

        #endregion

        private IPropertyAdapter m_Adapter;
    }
}
