using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices.CommonDataModel.ObjectParts;
using Siemens.Automation.CommonServices.GenericBrowser.Extensions;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.TreeView;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CommonGridSupport;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.Painters;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories
{
    /// <summary>
    /// Cell description factory for the master read and master write rows in opc client grid.
    /// </summary>
    internal class TreeNodeDescriptionFactory : ICellDescriptionFactory
    {
        /// <summary>
        /// Overwritten on each CreateCellDescription call and read by the helpers, so calls must
        /// not interleave.
        /// </summary>
        private IPropertyAdapter m_Adapter;
        private readonly IClientConsistencyCheckService m_ClientConsistencyCheckService;
        private readonly string m_ConfigurationObjectId;
        private readonly IListNodeService m_ListNodeService;

        public TreeNodeDescriptionFactory(IView view)
        {
            // With a null view these services stay null; the consistency calls further down
            // dereference them without a check.
            m_ClientConsistencyCheckService = view?.GetService<IClientConsistencyCheckService>();
            // The configuration object id is fetched by asking the view for a service of type
            // string.
            m_ConfigurationObjectId = view?.GetService(typeof(string)) as string;
            m_ListNodeService =  view?.GetService<IListNodeService>();
        }

        #region ICellDescriptionFactory Members

        /// <summary>
        /// Determines whether the create mapping DC node is responsible
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="columnIdentifier">The column identifier.</param>
        /// <param name="rowIdentifier">The row identifier.</param>
        /// <returns>
        ///   <c>True</c> if is responsible; otherwise, <c>false</c>.
        /// </returns>
        public bool IsResponsible(IViewData viewData, string columnIdentifier, IBrowsable rowIdentifier)
        {
            return true;
        }

        /// <summary>
        /// Creates the cell description for cells in grid.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="columnIdentifier">The column identifier.</param>
        /// <param name="rowIdentifier">The row identifier.</param>
        /// <returns>Returns the <see cref="Siemens.Automation.UI.Controls.Grid.CellDescription">cell description</see></returns>
        public CellDescription CreateCellDescription(IViewData viewData, string columnIdentifier, IBrowsable rowIdentifier)
        {
            m_Adapter = rowIdentifier.PropertyAdapter(columnIdentifier);

            // Proxy, data access, list folder and creation rows count as not valid and get
            // read-only cells.
            if (!IsValidRow(rowIdentifier))
            {
                return CreateReadOnlyRowDescription(rowIdentifier, columnIdentifier);
            }

            return CreateStandardRowDescription(rowIdentifier, columnIdentifier);
        }
        #endregion

        /// <summary>
        /// Creates the standard row description.
        /// </summary>
        /// <param name="rowIdent">The row ident.</param>
        /// <param name="columnIdentifier">The column identifier.</param>
        /// <returns>The standard row description.</returns>
        private CellDescription CreateStandardRowDescription(IBrowsable rowIdent,
                                                                string columnIdentifier)
        {
            var objectAttribute = new ObjectAttribute(rowIdent, columnIdentifier)
                                  {
                                      PropertyAdapter  = m_Adapter
                                  };


            // listDataNode is meaningful only when isListNode is true; it is used only in that
            // branch.
            bool isListNode = RowIdentifier.IsListNode(rowIdent, out var listDataNode);

            CellDescription cellDescription;
            // The status column gets its own painter whatever the row type.
            if (IsStatusColumn(columnIdentifier))
            {
                cellDescription = CreateStatusRowDescription(rowIdent, columnIdentifier);
            }
            else
            {
                var  statusCode = FeedbackMessageCodes.None;
                if (isListNode)
                {
                    // Only list nodes query the consistency service; other rows keep None, so
                    // their painter shows no status.
                    statusCode = m_ClientConsistencyCheckService.GetConsistencyCheckStatus(listDataNode, m_ConfigurationObjectId);
                }

                // Unlike the read-only path, no CellRestriction is set, so the cell keeps the
                // grid's default editability.
                cellDescription = new CellDescription(objectAttribute)
                {
                    CellPainter = new ListNodeCellPainter(false, rowIdent, columnIdentifier, new IconProvider(), statusCode),
                    CellEditor = new StringCellEditor(),
                };
            }

            return cellDescription;
        }

        /// <summary>
        /// Creates the status row description.
        /// </summary>
        /// <param name="rowIdent">The row ident.</param>
        /// <param name="columnIdentifier">The column identifier.</param>
        /// <returns>The status row description.</returns>
        private CellDescription CreateStatusRowDescription(IBrowsable rowIdent, string columnIdentifier)
        {
            var objectAttribute = new ObjectAttribute(rowIdent, columnIdentifier);
            objectAttribute.PropertyAdapter = m_Adapter;
            var opcNode = rowIdent as OpcTreeNode;
            bool isInvalid = false;
            bool isInconsistent = false;
            // Only read, write and method list data nodes are checked; every other row keeps both
            // flags false and paints no warning.
            if ((opcNode?.DataNode is ReadList) || (opcNode?.DataNode is WriteList) || (opcNode?.DataNode is MethodList))
            {
                // isInconsistent is filled through the out parameter alongside the invalid result.
                isInvalid = m_ClientConsistencyCheckService.ListHasInvalidNodes(m_ConfigurationObjectId, opcNode?.DataNode?.CorrespondingConfigurationObjectId,out isInconsistent);
                
            }
            var cellDescription = new CellDescription(objectAttribute)
                              {
                                  CellPainter = new StatusCellPainter(rowIdent, columnIdentifier, new IconProvider(), isInconsistent, isInvalid),
                                  CellEditor = null,
                                  CellRestriction = CellRestrictions.ReadOnly
                              };
            return cellDescription;
        }

        /// <summary>
        /// Creates the read only row description.
        /// </summary>
        /// <param name="rowIdent">The row ident.</param>
        /// <param name="columnIdent">The column ident.</param>
        /// <returns>The read only row description.</returns>
        private CellDescription CreateReadOnlyRowDescription(IBrowsable rowIdent, string columnIdent)
        {
            // Same layout as the standard path, but forced read-only with no editor.
            var objectAttribute = new ObjectAttribute(rowIdent, columnIdent)
            {
                PropertyAdapter = m_Adapter
            };


            bool isListNode = RowIdentifier.IsListNode(rowIdent, out var listDataNode);

            CellDescription cellDescription;
            if (IsStatusColumn(columnIdent))
            {
                cellDescription = CreateStatusRowDescription(rowIdent, columnIdent);
            }
            else
            {
                var statusCode = FeedbackMessageCodes.None;
                if (isListNode)
                {
                    statusCode = m_ClientConsistencyCheckService.GetConsistencyCheckStatus(listDataNode, m_ConfigurationObjectId);
                }

                cellDescription = new CellDescription(objectAttribute)
                {
                    CellPainter = new ListNodeCellPainter(false, rowIdent, columnIdent, new IconProvider(), statusCode),
                    CellEditor = null,
                    CellRestriction = CellRestrictions.ReadOnly
                };
            }

            return cellDescription;
        }

        /// <summary>
        /// Determines whether [is node column] [the specified column ident].
        /// </summary>
        /// <param name="columnIdent">The column ident.</param>
        /// <returns><c>True</c> if is node column; otherwise <c>false</c>.</returns>
        private static bool IsNodeColumn(string columnIdent)
        {
            // No call to this method appears in the shown code.
            return columnIdent == "TreeViewNodeColumn";
        }

        /// <summary>
        /// Determines whether [is status column] [the specified column ident].
        /// </summary>
        /// <param name="columnIdent">The column ident.</param>
        /// <returns><c>True</c> if is status column; otherwise <c>false</c>.</returns>
        private static bool IsStatusColumn(string columnIdent)
        {
            return columnIdent == "TreeViewStateNodeColumn";
        }


        /// <summary>
        /// Determines whether the specified row identifier is valid row.
        /// </summary>
        /// <param name="rowIdentifier">The row identifier.</param>
        /// <returns><c>true</c> if the specified row identifier is valid row; otherwise, <c>false</c>.</returns>
        private static bool IsValidRow(IBrowsable rowIdentifier)
        {
            // Each check below already returns true for proxies, so this early exit only gives
            // proxies a single clear path.
            if (IsRowProxy(rowIdentifier))
            {
                return false;
            }

            if (IsDataAccessNode(rowIdentifier))
            {
                return false;
            }

            if (IsMethodListNode(rowIdentifier))
            {
                return false;
            }

            if (IsMethodListCreationNode(rowIdentifier))
            {
                return false;
            }

            if (IsReadListNode(rowIdentifier))
            {
                return false;
            }

            if (IsReadListCreationNode(rowIdentifier))
            {
                return false;
            }

            if (IsWriteListNode(rowIdentifier))
            {
                return false;
            }

            if (IsWriteListCreationNode(rowIdentifier))
            {
                return false;
            }

            // Reached only by rows that match none of the excluded node kinds.
            return true;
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
            var rowProxy = browsable as OpcUaGridRowProxy;
            return rowProxy != null;
        }

        /// <summary>
        /// Determines whether [is data access node] [the specified row identifier].
        /// </summary>
        /// <param name="browsable">The row identifier.</param>
        /// <returns><c>True</c> is data access node; otherwise<c>false</c>.</returns>
        private static bool IsDataAccessNode(IBrowsable browsable)
        {
            // Every Is...Node helper treats a proxy as a match, so each of them also returns true
            // for placeholder rows.
            if (IsRowProxy(browsable))
            {
                return true;
            }

            var dataItemRow = browsable as OpcTreeNode;
            // A non OpcTreeNode row gives a null DataNode, and the type test then returns false.
            return dataItemRow?.DataNode is DataAccessNode;
        }

        private static bool IsMethodListNode(IBrowsable browsable)
        {
            if (IsRowProxy(browsable))
            {
                return true;
            }

            var masterConfigurationRow = browsable as OpcTreeNode;
            return masterConfigurationRow?.DataNode is MethodListFolderNode;
        }

        private static bool IsMethodListCreationNode(IBrowsable browsable)
        {
            if (IsRowProxy(browsable))
            {
                return true;
            }

            var masterConfigurationRow = browsable as OpcTreeNode;
            return masterConfigurationRow?.DataNode is MethodListCreationNode;
        }

        private static bool IsReadListNode(IBrowsable browsable)
        {
            if (IsRowProxy(browsable))
            {
                return true;
            }

            var masterConfigurationRow = browsable as OpcTreeNode;
            return masterConfigurationRow?.DataNode is ReadListFolderNode;
        }

        private static bool IsReadListCreationNode(IBrowsable browsable)
        {
            if (IsRowProxy(browsable))
            {
                return true;
            }

            var masterConfigurationRow = browsable as OpcTreeNode;
            return masterConfigurationRow?.DataNode is ReadListCreationNode;
        }

        private static bool IsWriteListNode(IBrowsable browsable)
        {
            if (IsRowProxy(browsable))
            {
                return true;
            }

            var masterConfigurationRow = browsable as OpcTreeNode;
            return masterConfigurationRow?.DataNode is WriteListFolderNode;
        }

        private static bool IsWriteListCreationNode(IBrowsable browsable)
        {
            if (IsRowProxy(browsable))
            {
                return true;
            }

            var masterConfigurationRow = browsable as OpcTreeNode;
            return masterConfigurationRow?.DataNode is WriteListCreationNode;
        }
    }
}
