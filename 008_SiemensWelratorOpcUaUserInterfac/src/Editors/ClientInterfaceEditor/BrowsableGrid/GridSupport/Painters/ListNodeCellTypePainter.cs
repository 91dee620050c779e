/*
 * Sets how a client interface grid cell is painted from the row's kind and state, and writes
 * consistency-check results into the Type column's property adapter. The constructor returns early
 * for proxy rows and empty rows, so their left area stays hidden and their colors stay at the base
 * defaults. For other rows it first updates the warning flags and then picks a background. Valid
 * rows get the online color when online in an interface view, or the normal color otherwise. Rows
 * that fail RowIdentifier.IsValid get the error color.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.Painters
{
  using System;
  using Automation.Basics.Browsing;
  using Automation.FrameApplication;
  using Automation.UI.Controls.Grid;
  using Common.BrowsableGrid.DataModel.Row;
  using DataModel.OpcCommonGrid;
  using DataModel.TreeView;
  using Services;
  using Welrator.OpcUa.BusinessLogic.CommonEditor;
  using Welrator.OpcUa.BusinessLogic.Feedback;
  using Welrator.OpcUa.BusinessLogic.Nodes;
    using UserInterface.Views;

    internal class ListNodeCellTypePainter : StringCellPainter
    {
        public ListNodeCellTypePainter(bool isOnline,
                                       IBrowsable rowIdent,
                                       string columnIdent,
                                       IView view,
                                       FeedbackMessageCodes consistencyCheckStatus = FeedbackMessageCodes.Ok)
        {
            // Hidden first so that the early returns leave no left area; it becomes visible only
            // after a background is chosen.
            ShowLeftArea = false;

            if (RowIdentifier.IsRowProxy(rowIdent))
            {
                return;
            }
            if (RowIdentifier.IsRowEmpty(rowIdent))
            {
                return;
            }

            SetClientInterfaceConsistencyCheckWarnings(rowIdent, columnIdent, consistencyCheckStatus);

            // The & operator does not short-circuit, so IsInterfaceView runs even when isOnline is
            // false.
            if (IsInterfaceView(view) & isOnline)
            {
                BackColor = RowIdentifier.IsValid(rowIdent) ? CellColors.OnlineColor : CellColors.ErrorColor;
            }
            else
            {
                BackColor = RowIdentifier.IsValid(rowIdent) ? CellColors.NormalColor : CellColors.ErrorColor;
            }

            ShowLeftArea = true;
        }

        private static bool IsTypeColumn(string columnIdent)
        {
            return columnIdent == "Type";
        }

        private static bool IsInterfaceView(IView view)
        {
            // Looks up IModelChangeService through the view acting as an IServiceProvider. A view
            // that is not a provider, or has no such service, counts as not an interface view.
            var modelChangeService = (view as IServiceProvider)?.GetService(typeof(IModelChangeService)) as IModelChangeService;

            return modelChangeService?.GetView("Interface") == null ? false : true;
        }

        /// <summary>
        /// Acts only on list-node rows in the Type column whose OpcUaCommonGridRow supplies a
        /// TypeAdapter; every other case leaves the adapters untouched.
        /// </summary>
        private static void SetClientInterfaceConsistencyCheckWarnings(IBrowsable rowIdent, string columnIdent, FeedbackMessageCodes consistencyCheckStatus)
        {
            ListDataNode listDataNode;
            if (!RowIdentifier.IsListNode(rowIdent, out listDataNode))
            {
                return;
            }

            if (!IsTypeColumn(columnIdent))
            {
                return;
            }

            var adapter = (rowIdent as OpcUaCommonGridRow)?.GetPropertyAdapter(columnIdent) as TypeAdapter;
            if (adapter == null)
            {
                return;
            }

            // An Ok status clears both flags, so warnings left over from an earlier check
            // disappear.
            if (consistencyCheckStatus == FeedbackMessageCodes.Ok)
            {
                adapter.HasInvalidNodeTypeWarning = false;
                adapter.IsInvalidStructure = false;
                return;
            }

            // Each non-Ok code sets only its own flag and leaves the other unchanged; any other
            // code changes nothing. For example, InvalidNodesStructure after an earlier
            // TypeOfRootNodeIsInvalid leaves both flags true.
            switch (consistencyCheckStatus)
            {
                case FeedbackMessageCodes.TypeOfRootNodeIsInvalid :
                    adapter.HasInvalidNodeTypeWarning = true;
                    break;
                case FeedbackMessageCodes.InvalidNodesStructure:
                    adapter.IsInvalidStructure = true;
                    break;
            }
        }
    }
}
