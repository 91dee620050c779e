/*
 * Shared base for notification handlers that react to model changes by refreshing a grid of
 * browsable rows for one kind of interface node. The constructor stores the services and resolves
 * that kind's folder row once into Folder. The helpers then find rows for core objects through
 * SimaticElementsNodeService, get data nodes from rows through their IServiceProvider lookup, and
 * ask the grid service to collapse, expand or rebuild. OnModelChange does nothing here, so a
 * subclass overrides it to decide which helpers to call for a change set.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Handler
{
    /// <summary>
    /// This class will process the behaviour after change.
    /// </summary>
    internal abstract class CommonWelratorNotificationHandler : ISimaticInterfaceNotificationHandler
    {
        protected readonly IServiceFactory m_ServiceFactory;
        protected readonly string m_ConfigurationObjectId;
        protected WelratorInterfaceNodeTypes m_NodeType;
        protected readonly IServiceProvider m_ViewServiceProvider;
        protected IGridService m_GridService;

        protected CommonWelratorNotificationHandler(string configurationObjectId, IServiceFactory serviceFactory, IServiceProvider viewServiceProvider, WelratorInterfaceNodeTypes nodeType, IGridService gridService)
        {
            m_ConfigurationObjectId = configurationObjectId;
            m_ServiceFactory = serviceFactory;
            m_ViewServiceProvider = viewServiceProvider;
            m_NodeType = nodeType;
            m_GridService = gridService;
            // FindFolder reads m_ViewServiceProvider, so this call must stay after that field is
            // assigned. The folder found here is kept for the handler's lifetime, unlike
            // GetFirstLevelExpandedRows, which looks the folder up again on each call.
            Folder = FindFolder(nodeType);
        }

        /// <summary>
        /// An identifier that is not an IBrowsableRow gets a plain rebuild. An expanded row is
        /// collapsed and expanded again before the rebuild so its child rows are read anew, while a
        /// collapsed row only needs the rebuild.
        /// </summary>
        protected void RebuildGrid(object identifier)
        {
            var row = identifier as IBrowsableRow;
            if (row == null)
            {
                RebuildGrid();
                return;
            }

            if (row.IsExpanded)
            {
                CollapseRow(identifier);
                ExpandRow(identifier);
                RebuildGrid();
            }
            else
            {
                RebuildGrid();
            }
        }

        protected void RebuildGrid()
        {
            m_GridService.Rebuild();
        }

        protected void ExpandRow(object identifier)
        {
            m_GridService.ExpandRow(identifier); 
        }

        protected void CollapseRow(object identifier)
        {
            m_GridService.CollapseRow(identifier);
        }

        /// <summary>
        /// Returns null when the row does not act as an IServiceProvider or offers no IDataNode.
        /// </summary>
        protected IDataNode GetDataNode(IBrowsableRow row)
        {
            return (row as IServiceProvider)?.GetService(typeof(IDataNode)) as IDataNode;
        }

        protected IDataNode GetFoldersDataNode()
        {
            return (Folder as IServiceProvider)?.GetService(typeof(IDataNode)) as IDataNode;
        }

        protected ISimaticInterfaceElementRow FindElemenFolder()
        {
            return (Folder as IServiceProvider)?.GetService(typeof(ISimaticInterfaceElementRow)) as ISimaticInterfaceElementRow;
        }

        protected SimaticElementNodeFactory CreateNodeFactory()
        {
            return new SimaticElementNodeFactory(m_ConfigurationObjectId, m_ServiceFactory);
        }

        /// <summary>
        /// A null result from GetFirstLevelExpandedRows is treated as no rows and gives an empty
        /// list. A row whose data node is not a UaDataWelratorElementNode adds a null entry, so the
        /// list keeps one entry per expanded row.
        /// </summary>
        protected List<UaDataWelratorElementNode> GetChildrenOfFolder(WelratorInterfaceNodeTypes nodeType)
        {
            var expandedRows = GetFirstLevelExpandedRows(nodeType) ?? new List<IBrowsableRow>();

            List<UaDataWelratorElementNode> children = new List<UaDataWelratorElementNode>();

            foreach (var expandedRow in expandedRows)
            {
                var elementNode = expandedRow.GetService<IDataNode>() as UaDataWelratorElementNode;
                children.Add(elementNode);
            }

            return children;
        }

        /// <summary>
        /// Looks up the row of the object's parent by the parent's Id as a string. A null object, a
        /// missing parent or an empty id yields null.
        /// </summary>
        protected IBrowsableRow FindCoreObjectsBrowsableParent(ICoreObject dataBlock, WelratorInterfaceNodeTypes nodeType)
        {
            var parentId = dataBlock?.GetParent()?.Id.ToString();
            if (!string.IsNullOrEmpty(parentId))
            {
                return FindCoreObjectsBrowsable(parentId, nodeType);
            }

            return null;
        }

        /// <summary>
        /// Same lookup by the object's own Id; a null object or an empty id yields null instead of
        /// a search.
        /// </summary>
        protected IBrowsableRow FindCoreObjectsBrowsable(ICoreObject coreObject, WelratorInterfaceNodeTypes nodeType)
        {
            var id = coreObject?.Id.ToString();
            if (!string.IsNullOrEmpty(id))
            {
                return FindCoreObjectsBrowsable(id, nodeType);
            }

            return null;
        }

        protected IBrowsableRow FindCoreObjectsBrowsable(string id, WelratorInterfaceNodeTypes nodeType)
        {
            return SimaticElementsNodeService.FindCorrespondingRowFromCoreObject(nodeType, m_ViewServiceProvider, id);
        }

        protected IBrowsableRow FindFolder(WelratorInterfaceNodeTypes nodeType)
        {
            return SimaticElementsNodeService.FindFolder(nodeType, m_ViewServiceProvider);
        }

        protected IBrowsableRow Folder { get; }

        /// <summary>
        /// Returns null when the folder offers no ISimaticInterfaceElementRow service.
        /// </summary>
        protected IEnumerable<IBrowsableRow> GetFirstLevelExpandedRows(WelratorInterfaceNodeTypes nodeType)
        {
            var folder = FindFolder(nodeType);

            return folder.GetService<ISimaticInterfaceElementRow>()?.CurrentExpandedRows();
        }

        /// <summary>
        /// Yields 0 when there is no reader, no core object or no linked-object list for the
        /// change's relation. Otherwise it returns the position of the link destination in that
        /// list.
        /// </summary>
        protected int GetIndexOfLinkedObject(ILinkChange linkChange, ChangesetReader reader)
        {
            var linkedObjects = reader?.CoreObject?.GetLinkedObjects(linkChange.Relation.Id);

            if (linkedObjects == null)
            {
                return 0;
            }

            return linkedObjects.IndexOf(linkChange.LinkDestination);
        }

        /// <summary>
        /// Empty default, so a handler that does not override it ignores every change.
        /// </summary>
        public virtual void OnModelChange(Dictionary<string, Object> changeSet, bool fromUndoRedo)
        {
            
        }
    }
}
