/*
 * Builds a read-only grid cell description for each cell of the client interface grid, choosing
 * its painter and editor from the kind of row and the column. CreateCellDescription first stores
 * the row's property adapter for the column in m_Adapter. Both builder methods then attach that
 * adapter to the cell's attribute link, so they must only run after it is stored. Proxy rows get a
 * plain string cell. Other rows get a painter chosen by column, and list-node rows also pass on
 * the consistency-check status for the configuration object.
 */
using System;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices.GenericBrowser.Extensions;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.Painters;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories
{
    internal class ListNodeDescriptionFactory : ICellDescriptionFactory
    {
        #region private field

        /// <summary>
        /// Null when the view offers no online support service; IsOnline then reports false.
        /// </summary>
        private readonly IOpcUaOnlineSupport m_OnlineSupport;
        private readonly IClientConsistencyCheckService m_ClientConsistencyCheckService;
        /// <summary>
        /// Configuration object identifier, fetched from the view as a string-typed service and
        /// passed to every consistency check.
        /// </summary>
        private readonly string m_ConfigurationObjectId;
        /// <summary>
        /// Overwritten by each CreateCellDescription call and read by the builders in that same
        /// call, so each description carries the adapter of the row and column it was built for.
        /// </summary>
        private IPropertyAdapter m_Adapter;
        private IView m_View;
        #endregion

        #region private properties

        /// <summary>
        /// Re-read on every description build, so each painter gets the online state as it was when
        /// its description was created.
        /// </summary>
        private bool IsOnline
        {
            get { return IsOnlineImpl(); }
        }

        #endregion

        #region constructor

        public ListNodeDescriptionFactory(IView view)
        {
            m_View = view;
            m_ClientConsistencyCheckService = view?.GetService<IClientConsistencyCheckService>();
            m_ConfigurationObjectId = m_View.GetService(typeof(string)) as string;
            m_OnlineSupport = m_View.GetService(typeof(IOpcUaOnlineSupport)) as IOpcUaOnlineSupport;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Every description returned is read-only; only the painter and the editor differ between
        /// the cases.
        /// </summary>
        public CellDescription CreateCellDescription(IViewData viewData, string columnIdentifier, IBrowsable rowIdentifier)
        {
            m_Adapter = rowIdentifier.PropertyAdapter(columnIdentifier);
            // Proxy rows get the simplified description and never reach the column-based one.
            if (IsRowProxy(rowIdentifier))
            {
                return CreateReadOnlyRowDescription();
            }
            // Proxy rows get their own description and do not fall through to the standard one.
            return CreateStandardRowDescription(rowIdentifier, columnIdentifier);
        }

        /// <summary>
        /// Returns true for any view data, column and row, so no cell is declined by this factory.
        /// </summary>
        public bool IsResponsible(IViewData viewData, string columnIdentifier, IBrowsable rowIdentifier)
        {
            return true;
        }
        #endregion

        #region private helper methods

        private static bool IsValidListValid(string columnIdentifier)
        {
            bool isNodeIdPropertyDataExamined = (columnIdentifier == "NodeId");
            bool isAccessLevelPropertyDataExamined = (columnIdentifier == "AccessLevel");
            bool isNodeNamePropertyDataExamined = (columnIdentifier == "NodeName");
            bool isPropertyDataTypeExamined = (columnIdentifier == "Type");
            bool isDescriptionPropertyDataExamined = (columnIdentifier == "Description");

            return (isNodeNamePropertyDataExamined || isNodeIdPropertyDataExamined || isPropertyDataTypeExamined || isDescriptionPropertyDataExamined || isAccessLevelPropertyDataExamined);
        }

        private CellDescription CreateStandardRowDescription(IBrowsable rowIdent, string columnIdent)
        {
            // Links the row and column to the cell and uses the adapter stored by
            // CreateCellDescription to read the value.
            var attLink = new ObjectAttribute(rowIdent, columnIdent) { PropertyAdapter = m_Adapter };
            ListDataNode listNode;
            //set default to Success. If there is no List available or it is not a ListNode, then we can display everything correctly and there is no need to explicitly override the validation status
            FeedbackMessageCodes validationStatus = FeedbackMessageCodes.Success;

            // Only rows that IsListNode accepts get a status from the consistency service; all
            // other rows keep Success, so their painters show no validation state.
            bool isListNode = RowIdentifier.IsListNode(rowIdent, out listNode);
            if (isListNode)
            {
                validationStatus = m_ClientConsistencyCheckService.GetConsistencyCheckStatus(listNode, m_ConfigurationObjectId);
            }

            CellDescription result;
            // NodeName gets an icon painter, Type gets a painter that also receives the view, and
            // both of them get a tooltip editor and the validation status.
            if (columnIdent == "NodeName")
            {
                result = new CellDescription(attLink)
                {
                    CellPainter = new ListNodeCellPainter(IsOnline, rowIdent, columnIdent, new IconProvider(), validationStatus),
                    CellEditor = new ToolTipCellEditor(),
                    CellRestriction = CellRestrictions.ReadOnly
                };
            }
            else if (columnIdent == "Type")
            {
                result = new CellDescription(attLink)
                {
                    CellPainter = new ListNodeCellTypePainter(IsOnline, rowIdent, columnIdent, m_View, validationStatus),
                    CellEditor = new ToolTipCellEditor(),
                    CellRestriction = CellRestrictions.ReadOnly
                };
            }
            else
            {
                // Any other column is painted as plain text, with no editor and without the
                // validation status.
                result = new CellDescription(attLink)
                {
                    CellPainter = new OpcUaStringCellPainter(IsOnline),
                    CellEditor = null,
                    CellRestriction = CellRestrictions.ReadOnly
                };
            }
            return result;
        }

        private CellDescription CreateReadOnlyRowDescription()
        {
            // A proxy cell always uses an empty object and the NodeName column, whatever column
            // was asked for; its value comes through the stored adapter. The string editor is set,
            // but the restriction keeps the cell read-only.
            var attLink = new ObjectAttribute(string.Empty, "NodeName");
            attLink.PropertyAdapter = m_Adapter;
            return new CellDescription(attLink)
            {
                CellPainter = new OpcUaStringCellPainter(IsOnline),
                CellEditor = new StringCellEditor(),
                CellRestriction = CellRestrictions.ReadOnly
            };
        }

        private static bool IsRowProxy(IBrowsable browsable)
        {
            return (browsable is OpcUaGridRowProxy);
        }

        private bool IsOnlineImpl()
        {
            // Reports false whenever the online support service is missing.
            return (m_OnlineSupport != null && m_OnlineSupport.IsOnline);
        }

        #endregion
    }
}
