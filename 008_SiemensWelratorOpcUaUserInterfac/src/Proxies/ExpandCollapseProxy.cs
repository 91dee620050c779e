/*
 * Toggles the expanded or collapsed state of the grids in the tree, reader-writer and interface
 * views. Views are fetched by string id from the IModelChangeService in the service provider. Each
 * view supplies its grid and a browsable object whose IsCollapsed flag decides which way a toggle
 * goes. Row changes run through ISynchronizeInvoke so they happen on the thread that owns the
 * controls, and the flag is written right after the grid changes. A missing service, view, grid or
 * browsable makes a call do nothing.
 */
using System;
using System.ComponentModel;
using Siemens.Automation.UI.Controls.Grid;
using static Siemens.Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Proxies
{
    internal class ExpandCollapseProxy
    {
        private readonly IServiceProvider m_ServiceProvider;
        private readonly ISynchronizeInvoke m_ThreadSynchronizer;
        private readonly IEventObserver m_EventObserver;
        

        public ExpandCollapseProxy(IServiceProvider serviceProvider)
        {
            m_ServiceProvider = serviceProvider;
            // Both lookups use as, so a provider without these services leaves the fields null; a
            // null synchronizer turns every expand and collapse into a no-op.
            m_ThreadSynchronizer = serviceProvider.GetService(typeof(ISynchronizeInvoke)) as ISynchronizeInvoke;
            m_EventObserver = serviceProvider.GetService(typeof(IEventObserver)) as IEventObserver;
        }

        /// <summary>
        /// Toggles the tree and the reader-writer grid together, deciding by the tree's flag alone.
        /// When the tree is collapsed, the tree is expanded by sending an UpdateTreeNodes
        /// notification to the event observer, and the reader-writer rows are expanded directly;
        /// otherwise both grids are collapsed. Example: with the tree collapsed and the
        /// reader-writer grid already expanded, the reader-writer rows are expanded again and its
        /// flag stays false.
        /// </summary>
        public void ExpandCollapseGrid()
        {
            var action = new Action (() =>
            {
                var browsable = GetBrowsable(ViewType.Tree);

                if (browsable == null)
                {
                    return;
                }

                if (browsable.IsCollapsed)
                {
                    SendExpandNotificationToTree();
                    ExpandAllRows(ViewType.ReaderWriter);
                }
                else
                {
                    CollapseAllRows(ViewType.Tree);
                    CollapseAllRows(ViewType.ReaderWriter);
                }
            });

            action();
        }

        /// <summary>
        /// Expands the given view's grid only if its flag says collapsed; an expanded grid is left
        /// as is, so this never collapses anything.
        /// </summary>
        public void ExpandGrid(ViewType viewType)
        {
            var action = new Action(() =>
            {
                var browsable = GetBrowsable(viewType);

                if (browsable == null)
                {
                    return;
                }

                if (browsable.IsCollapsed)
                {
                    ExpandAllRows(viewType);
                }
            });

            action();
        }

        /// <summary>
        /// Toggles a single view by its own flag, independent of the other views.
        /// </summary>
        public void ExpandCollapseGrid(ViewType viewType)
        {
            var action = new Action(() =>
            {
                var browsable = GetBrowsable(viewType);

                if (browsable == null)
                {
                    return;
                }

                if (browsable.IsCollapsed)
                {
                    ExpandAllRows(viewType);
                }
                else
                {
                    CollapseAllRows(viewType);
                }
            });

            action();
        }

        #region Private Helper
        private void SendExpandNotificationToTree()
        {
            // The notification targets the tree view with Types.None and null payloads; how the
            // tree reacts is up to the event observer's receivers.
            var notification = new EventNotification(NotificationType.UpdateTreeNodes, ViewType.Tree, Types.None, null, null);

            m_EventObserver.Notify(notification);
        }

        private void CollapseAllRows(ViewType viewType)
        {
            if (m_ThreadSynchronizer == null)
            {
                return;
            }

            var action = new Action (() =>
            {
                var grid = GetGrid(viewType);
                var browsable = GetBrowsable(viewType);

                if (grid == null || browsable == null)
                {
                    return;
                }

                grid.Body.GridData.CollapseAllRows();
                // Set after the collapse so the next toggle reads this grid as collapsed and
                // expands it.
                browsable.IsCollapsed = true;
            });

            // InvokeRequired is true when called off the thread that owns the controls; Invoke
            // then runs the action on that thread and waits for it, otherwise the action runs
            // inline.
            if (m_ThreadSynchronizer.InvokeRequired)
            {
                m_ThreadSynchronizer.Invoke(action, null);
            }
            else
            {
                action();
            }
        }

        private void ExpandAllRows(ViewType viewType)
        {
            if (m_ThreadSynchronizer == null)
            {
                return;
            }

            var action = new Action(() =>
            {
                var grid = GetGrid(viewType);
                var browsable = GetBrowsable(viewType);

                if (grid == null || browsable == null)
                {
                    return;
                }

                grid.Body.GridData.ExpandAllRows();
                // Cleared after the expand so the next toggle collapses the grid.
                browsable.IsCollapsed = false;
            });

            if (m_ThreadSynchronizer.InvokeRequired)
            {
                m_ThreadSynchronizer.Invoke(action, null);
            }
            else
            {
                action();
            }
        }

        private IGrid GetGrid(ViewType viewType)
        {
            IGrid grid = null;
            // Only the three known view types map to a grid; any other value leaves null, which
            // makes the row helpers return early.
            if (viewType == (ViewType.Tree))
            {
                grid = GetTreeViewGrid;
            }
            if (viewType == (ViewType.Interface))
            {
                grid = GetInterfaceGrid;
            }
            if (viewType == (ViewType.ReaderWriter))
            {
                grid = GetCenterGrid;
            }
            return grid;
        }

        private IBrowsableGrid GetBrowsable(ViewType viewType)
        {
            IBrowsableGrid browsable = null;
            // Same mapping as GetGrid; an unlisted view type yields null, which the public methods
            // treat as nothing to do.
            switch (viewType)
            {
                case ViewType.Tree:
                    browsable = GetTreeViewBrowsable;
                    break;
                case ViewType.ReaderWriter:
                    browsable = GetCenterBrowsable;
                    break;
                case ViewType.Interface:
                    browsable = GetInterfaceBrowsable;
                    break;
            }
            return browsable;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Looked up on every access; a null provider or missing service gives null, and every view
        /// property below then returns null.
        /// </summary>
        private IModelChangeService ModelChangeService
        {
            get
            {
                return m_ServiceProvider?.GetService(typeof(IModelChangeService)) as IModelChangeService;
            }
        }

        private Automation.FrameApplication.IView CenterView
        {
            get
            {

                // These ids must match the ids the views were registered under in the model change
                // service, or the lookup returns null.
                return ModelChangeService?.GetView("ReadWrite");
            }
        }

        private Automation.FrameApplication.IView TreeView
        {
            get
            {
                return ModelChangeService?.GetView("TreeView");
            }
        }

        private Automation.FrameApplication.IView Interface
        {
            get
            {
                return ModelChangeService?.GetView("Interface");
            }
        }

        private IBrowsableGrid GetCenterBrowsable
        {
            get
            {
                // Asks the view for its IBrowsable service and keeps it only if that object also
                // implements IBrowsableGrid; otherwise null.
                return CenterView?.GetService(typeof(Automation.Basics.Browsing.IBrowsable)) as IBrowsableGrid;
            }
        }

        private IBrowsableGrid GetTreeViewBrowsable
        {
            get
            {
                return TreeView?.GetService(typeof(Automation.Basics.Browsing.IBrowsable)) as IBrowsableGrid;
            }
        }

        private IBrowsableGrid GetInterfaceBrowsable
        {
            get
            {
                return Interface?.GetService(typeof(Automation.Basics.Browsing.IBrowsable)) as IBrowsableGrid;
            }
        }

        private IGrid GetCenterGrid
        {
            get
            {
                // The view's IGrid service, or null when the view is not registered or does not
                // provide one.
                return CenterView?.GetService(typeof(IGrid)) as IGrid;
            }
        }

        private IGrid GetTreeViewGrid
        {
            get
            {
                return TreeView?.GetService(typeof(IGrid)) as IGrid;
            }
        }

        private IGrid GetInterfaceGrid
        {
            get
            {
                return Interface?.GetService(typeof(IGrid)) as IGrid;
            }
        }

        private IViewNodeTypeValidator TypeValidator
        {
            get
            {
                return m_ServiceProvider.GetService(typeof(IViewNodeTypeValidator)) as IViewNodeTypeValidator;
            }
        }
        #endregion
    }
}
