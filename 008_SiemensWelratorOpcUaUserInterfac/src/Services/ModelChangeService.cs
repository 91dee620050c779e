/*
 * Keeps a registry of views keyed by string id and acts as a hub between those views and a list of
 * model-change observers. Content, header, clear and rebuild requests go to the reader-writer
 * view's IViewContentHandler, and refresh or rebuild notifications go to the tree view's
 * ISubscriber; the target view is found by its ViewType. On registration the service subscribes
 * itself to an observable view, so that view's events come back through Notify and are forwarded
 * only to observers responsible for the event's view type. Requests for a view that is not
 * registered are dropped silently.
 */
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.ModelChange;
using Siemens.Welrator.OpcUa.UserInterface.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using System.Linq;
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using static Siemens.Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal class ModelChangeService : IModelChangeService,
                                       IEventObserver
    {
        private readonly List<IModelChangeObserver> m_Observers = new List<IModelChangeObserver>();
        private readonly Dictionary<string, IView> m_ViewDictionary = new Dictionary<string, IView>();

        #region IModelChangeService
        /// <summary>
        /// Subscribing the same observer twice is ignored.
        /// </summary>
        void IModelChangeService.Subscribe(IModelChangeObserver observer)
        {
            // Contains uses the observer's equality, so an equal instance is also treated as
            // already subscribed.
            if (m_Observers.Contains(observer))
            {
                return;
            }

            m_Observers.Add(observer);
        }

        void IModelChangeService.Unsubscribe(IModelChangeObserver observer)
        {
            // Removing an observer that was never subscribed leaves the list unchanged.
            m_Observers.Remove(observer);
        }

        void IModelChangeService.SetSelectionToRow(string viewId, IDataNode dataNode)
        {
            var view = FindViewById(viewId);

            if (view == null)
            {
                return;
            }

            // A data node that is not a ListDataNode reaches the row finder as null.
            var row = RowSelectorService.FindRowToSelect(view, dataNode as ListDataNode);

            RowSelectorService.SetSelectionForView(view, row);
        }
        
        void IModelChangeService.Register(string viewId, IView view)
        {
            // The first registration wins: a taken id, or a view already stored under another id,
            // leaves the dictionary unchanged, and the service does not subscribe to that view
            // again.
            if (m_ViewDictionary.ContainsKey(viewId))
            {
                return;
            }

            if (m_ViewDictionary.ContainsValue(view))
            {
                return;
            }
            
            m_ViewDictionary.Add(viewId, view);

            (view as IEventObservable)?.Subscribe(this);
        }

        void IModelChangeService.Deregister(string viewId)
        {
            if (!m_ViewDictionary.ContainsKey(viewId))
            {
                return;
            }

            // Only the dictionary entry is removed; the id becomes free for a new Register call.
            m_ViewDictionary.Remove(viewId);
        }

        IView IModelChangeService.GetView(string viewId)
        {
            // Unknown ids give null rather than throwing.
            if (m_ViewDictionary.TryGetValue(viewId, out var view))
            {
                return view;
            }

            return null;
        }

        void IModelChangeService.InsertContentToList(IInterfaceListHandler listHandler, int startIndex)
        {
            var view = FindViewByViewType(ViewType.ReaderWriter);

            if (view == null)
            {
                return;
            }

            // Items that are not IDataNode are dropped by OfType; an empty result is passed on as
            // null, and startIndex is forwarded unchanged.
            var listDataNodes = listHandler.GetListNodes().OfType<IDataNode>().ToList();

            var viewContentHandler = view.GetService(typeof(IViewContentHandler)) as IViewContentHandler;
            viewContentHandler?.InsertContent(listDataNodes.Count > 0 ? listDataNodes : null, startIndex);
        }

        void IModelChangeService.InsertContentToList(IReadOnlyList<ListDataNode> listHandler, int startIndex)
        {
            var view = FindViewByViewType(ViewType.ReaderWriter);

            if (view == null)
            {
                return;
            }

            var listDataNodes = listHandler.OfType<IDataNode>().ToList();

            var viewContentHandler = view.GetService(typeof(IViewContentHandler)) as IViewContentHandler;
            viewContentHandler?.InsertContent(listDataNodes.Count > 0 ? listDataNodes : null, startIndex);
        }

        void IModelChangeService.RebuildGrid(ViewType viewType)
        {
            var view = FindViewByViewType(viewType);

            if (view == null)
            {
                return;
            }

            var viewContentHandler = view.GetService(typeof(IViewContentHandler)) as IViewContentHandler;
            // Rebuilds whichever view type is asked for, while the content methods always target
            // the reader-writer view.
            viewContentHandler?.RebuildGrid();
        }

        /// <summary>
        /// The parameterless form targets the reader-writer view.
        /// </summary>
        void IModelChangeService.RebuildGrid()
        {
            ((IModelChangeService) this).RebuildGrid(ViewType.ReaderWriter);
        }

        void IModelChangeService.WriteContentToList(IReadOnlyCollection<ListDataNode> listDataNodes)
        {
            var view = FindViewByViewType(ViewType.ReaderWriter);

            if (view == null)
            {
                return;
            }

            var dataNodes = listDataNodes.OfType<IDataNode>().ToList();

            var viewContentHandler = view.GetService(typeof(IViewContentHandler)) as IViewContentHandler;
            // The same empty-to-null rule as the insert methods applies, and -1 is passed as the
            // handler's second argument.
            viewContentHandler?.WriteNewContent(dataNodes.Count > 0 ? dataNodes : null, -1);
        }

        void IModelChangeService.WriteContentToList(IInterfaceListHandler listHandler)
        {
            var view = FindViewByViewType(ViewType.ReaderWriter);

            if (view == null)
            {
                return;
            }          

            var listDataNodes = listHandler.GetListNodes().OfType<IDataNode>().ToList();
            var viewContentHandler = view.GetService(typeof(IViewContentHandler)) as IViewContentHandler;
            viewContentHandler?.WriteNewContent(listDataNodes.Count > 0 ? listDataNodes : null, -1);
        }

        void IModelChangeService.RefreshTreeNodes()
        {
            var view = FindViewByViewType(ViewType.Tree);

            if (view == null)
            {
                return;
            }

            var treeSubscriber = view.GetService(typeof(ISubscriber)) as ISubscriber;
            // The tree is refreshed through its ISubscriber service rather than a content handler;
            // a tree view without that service ignores the request.
            treeSubscriber?.Notify(new RefreshTreeNodesNotification());
        }

        void IModelChangeService.SetHeaderText(string text)
        {
            IView view = FindViewByViewType(ViewType.ReaderWriter);

            if (view == null)
            {
                return;
            }

            var viewContentHandler = view.GetService(typeof(IViewContentHandler)) as IViewContentHandler;
            // The text is passed through without checks; with no reader-writer view registered, it
            // is discarded.
            viewContentHandler?.SetHeaderText(text);
        }

        void IModelChangeService.ClearList()
        {
            var view = FindViewByViewType(ViewType.ReaderWriter);

            if (view == null)
            {
                return;
            }

            var viewContentHandler = view.GetService(typeof(IViewContentHandler)) as IViewContentHandler;
            viewContentHandler?.Clear();
        }

        void IModelChangeService.UpdateInterfaceId(string interfaceId)
        {
            var notification = new InterfaceIdUpdateNotification(interfaceId);

            // Goes to every subscribed observer, unlike Notify, which filters by view type; each
            // observer gets its own wrapper around the same inner notification.
            foreach (var observer in m_Observers)
            {
                observer.Notify(new ModelChangeNotification(notification));
            }
        }

        void IModelChangeService.RebuildNodes(IOpcUaNotification notification)
        {
            var view = FindViewByViewType(ViewType.Tree);

            if (view == null)
            {
                return;
            }

            var treeSubscriber = view.GetService(typeof(ISubscriber)) as ISubscriber;
            // The caller's notification is forwarded to the tree unchanged.
            treeSubscriber?.Notify(notification);
        }

        void IModelChangeService.UpdateNodeSelection(object selectedNode)
        {
            var notification = new UpdateNodeSelectionNotification(selectedNode);

            foreach (var observer in m_Observers)
            {
                observer.Notify(new ModelChangeNotification(notification));
            }
        }
        #endregion

        #region IEventObserver
        /// <summary>
        /// Called by the views this service subscribed to in Register. Example: an event whose
        /// ViewType is Tree reaches only those observers whose IsResponsible returns true for Tree.
        /// </summary>
        public void Notify(IEventNotification eventNotification)
        {
            // Where is lazy, so IsResponsible is evaluated for each observer while the loop runs.
            var receiver = m_Observers.Where(observer => observer.IsResponsible(eventNotification.ViewType));

            foreach (var observer in receiver)
            {
                observer.Notify(new ModelChangeNotification(eventNotification));
            }
        }
        #endregion

        #region Private Helper
        private IView FindViewByViewType(ViewType userViewType)
        {
            // Returns the first registered view whose IViewType matches, in dictionary enumeration
            // order. Views not implementing IViewType never match, and if several views share a
            // type only one is used.
            foreach (var view in m_ViewDictionary.Values)
            {
                var viewType = view as IViewType;

                if (viewType?.GetViewType == userViewType)
                {
                    return view;
                }
            }

            return null;
        }

        private IView FindViewById(string viewId)
        {
            // Null or empty ids return null before the lookup, since a null key would make
            // ContainsKey throw.
            if (string.IsNullOrEmpty(viewId))
            {
                return null;
            }

            if (m_ViewDictionary == null)
            {
                return null;
            }

            if (!m_ViewDictionary.ContainsKey(viewId))
            {
                return null;
            }

            return m_ViewDictionary[viewId];
        }
        #endregion
    }
}
