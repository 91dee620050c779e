/*
 * Service between domain logic and views: it keeps model change observers and a registry of views
 * by id, rebuilds grids, writes, inserts or clears list contents, refreshes tree nodes, and passes
 * header text, interface ids, server notifications and selection changes to views.
 */
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.ModelChange;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal interface IModelChangeService
    {
        void Subscribe(IModelChangeObserver observer);
        void Unsubscribe(IModelChangeObserver observer);
        void Register(string viewId, IView view);
        void Deregister(string viewId);
        IView GetView(string viewId);
        void RebuildGrid();
        /// <summary>
        /// This overload limits the rebuild to views of one ViewType.
        /// </summary>
        void RebuildGrid(ViewType viewType);

        void WriteContentToList(IInterfaceListHandler listHandler);
        void WriteContentToList(IReadOnlyCollection<ListDataNode> listDataNodes);
        /// <summary>
        /// The insert overloads take a start index, while the write overloads take no position.
        /// </summary>
        void InsertContentToList(IInterfaceListHandler listHandler, int startIndex);
        void InsertContentToList(IReadOnlyList<ListDataNode> listHandler, int startIndex);

        void ClearList();

        void RefreshTreeNodes();

        void SetHeaderText(string text);

        void UpdateInterfaceId(string interfaceId);

        void RebuildNodes(IOpcUaNotification notification);

        void UpdateNodeSelection(object selectedNode);

        void SetSelectionToRow(string viewId, IDataNode dataNode);
    }
}
