using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices.CommonDataModel.ObjectParts;
using Siemens.Automation.CommonServices.GenericBrowser.Extensions;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.Columns;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.TreeView;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellEditors;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CommonGridSupport;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.Painters;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataBinding;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories
{
    /// <summary>
    /// Cell description factory for the empty rows in opc client grid.
    /// </summary>
    internal class EmptyRowDescriptionFactory : ICellDescriptionFactory
    {
        #region ICellDescriptionFactory
        /// <summary>
        /// Determines whether the empty cell description factory is responsible
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="columnIdentifier">The column identifier.</param>
        /// <param name="rowIdentifier">The row identifier.</param>
        /// <returns>
        ///   <c>True</c> if is responsible; otherwise, <c>false</c>.
        /// </returns>
        /// <remarks>
        ///     The system asks for each cell if the empty cell description factory is responsible for this cell.
        ///     </remarks>
        public bool IsResponsible(IViewData viewData, string columnIdentifier, IBrowsable rowIdentifier)
        {
            // Only the NodeId column is claimed; other columns of empty rows fall to other
            // factories.
            return columnIdentifier == "NodeId";
        }
        #endregion

        #region ICellDescriptionFactory
        /// <summary>
        /// Creates the cell description for cells in grid.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="columnIdentifier">The column identifier.</param>
        /// <param name="rowIdentifier">The row identifier.</param>
        /// <returns>Returns the <see cref="Siemens.Automation.UI.Controls.Grid.CellDescription">cell description</see></returns>
        public CellDescription CreateCellDescription(IViewData viewData, string columnIdentifier, IBrowsable rowIdentifier)
        {

            // The field is static, so this assignment changes the adapter seen by every instance
            // and every later call.
            m_NodeIdAdapter = rowIdentifier.PropertyAdapter("NodeId");

            // IRowProxy is the interface, wider than the concrete proxy type the other factories
            // test.
            if (IsRowProxy(rowIdentifier))
            {
                // Proxy rows use the main placeholder adapter, which shows the text for when no
                // list has been defined.
                return CreateEmptyRowDescription(NodeMainAdapter);
            }

            return CreateStandardRowDescription();
        }
        #endregion

        /// <summary>
        /// Creates the empty row description.
        /// </summary>
        /// <param name="propertyAdapter">The property adapter.</param>
        private static CellDescription CreateEmptyRowDescription(IPropertyAdapter propertyAdapter)
        {
            var objectAttribute = new ObjectAttribute(string.Empty, "NodeId");
            objectAttribute.PropertyAdapter = propertyAdapter;

            var cellDescription = new CellDescription(objectAttribute)
                                  {
                                      CellPainter = new EmptyRowNodeIdCellPainter(),
                                      CellEditor = new EmptyRowNodeIdCellEditor()
                                  };

            return cellDescription;
        }

        /// <summary>
        /// Creates the standard row description.
        /// </summary>
        /// <returns>The standard row description.</returns>
        private static CellDescription CreateStandardRowDescription()
        {
            var objectAttribute = new ObjectAttribute(string.Empty, "NodeId");
            // This reads the static field that was last set in CreateCellDescription, not the
            // initial placeholder adapter.
            objectAttribute.PropertyAdapter = m_NodeIdAdapter;

            var cellDescription = new CellDescription(objectAttribute)
                                  {
                                      CellPainter = new StringCellPainter(),
                                      CellEditor = new StringCellEditor()
                                  };
            return cellDescription;
        }

        /// <summary>
        /// Determines whether the specified row identifier is row proxy.
        /// </summary>
        /// <param name="browsable">The row identifier.</param>
        /// <returns>
        ///   <c>true</c> if the specified row identifier is row proxy; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsRowProxy(IBrowsable browsable)
        {
            var rowProxy = browsable as IRowProxy;
            return rowProxy != null;
        }


        /// <summary>
        /// Initial value of the shared adapter, in place until the first CreateCellDescription call
        /// replaces it.
        /// </summary>
        private static IPropertyAdapter m_NodeIdAdapter = new EmptyRowPropertyAdapterProxy(
            "NodeId",
            true,
            false,
            "EmptyRowText",
            typeof(ClientEditor),
            "StartUpTextForLists",
            typeof(ClientEditor),
            EmtyRowPropertyTextSelection.NoTextParts);

        private static readonly IPropertyAdapter NodeMainAdapter = new EmtpyRowPropertyAdapterMainProxy(
            "NodeId",
            true,
            false,
            "EmptyRowTexWhenNoListHasBeenDefined",
            typeof(ClientEditor));
    }
}
