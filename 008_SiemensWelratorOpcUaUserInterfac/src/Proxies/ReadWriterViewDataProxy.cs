/*
 * Supplies drag-and-drop data for the read/write view grid, resolving everything through the
 * wrapped view: the browsable grid, the event observer, the read-only flag of the core persistence
 * loaded via the working context, and a drag-drop node service that it hands out through its own
 * GetService.
 */
using System;
using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Proxies
{
    internal class ReadWriterViewDataProxy : IReadWriteDragDropSupportDataProvider, IServiceProvider
    {
        private readonly IView m_View;
        public ReadWriterViewDataProxy(IView view)
        {
            m_View = view;
        }
        public IBrowsable GetDefaultDropTarget(string viewId)
        {
            return ClientDefaultDropTarget.GetDefaultDropTarget(m_View, viewId);
        }

        public bool IsReadOnly()
        {
            // Returns false when the working context, its DLC manager or the loaded persistence is
            // missing.
            return (m_View.GetService(typeof(IWorkingContext)) as IWorkingContext)?.DlcManager?.Load("Siemens.Automation.ObjectFrame.CorePersistence") is Siemens.Automation.ObjectFrame.ICorePersistence corePersistence && corePersistence.IsReadOnly;
        }

        /// <summary>
        /// Example: a point over the common grid row at index 2 yields 3, meaning insertion after
        /// that row. A proxy row yields Count - 1, and empty space or any other row type yields -1.
        /// </summary>
        public int GetStartIndex(IGrid grid, Point globalPoint)
        {
            IBrowsable browsableAt = GetBrowsableAt(grid, globalPoint);
            if (browsableAt != null)
            {
                if (browsableAt is OpcUaCommonGridRow)
                {
                    return BrowsableGrid.IndexOf(browsableAt) + 1;
                }
                if (browsableAt is OpcUaGridRowProxy)
                {
                    return BrowsableGrid.Count - 1;
                }
            }
            return -1;
        }

        public void SendNotification(IEventNotification notification)
        {
            EventObserver?.Notify(notification);
        }

        /// <summary>
        /// Creates a new DragDropNodeService over the view on each request; every other service
        /// type gets null.
        /// </summary>
        public object GetService(Type serviceType)
        {
            if(serviceType == typeof(IDragDropNodeService))
            {
                return new DragDropNodeService(m_View);
            }
            return null;
        }

        private static IBrowsable GetBrowsableAt(IGrid grid, Point globalPoint)
        {
            return RowPositionEvaluator.GetBrowsableAt(grid, globalPoint);
        }

        /// <summary>
        /// Resolved anew on every access; it is null when the view is not a service provider or
        /// offers no grid.
        /// </summary>
        private IBrowsableGrid BrowsableGrid => ((m_View as IServiceProvider)?.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid);

        private IEventObserver EventObserver => ((m_View as IServiceProvider)?.GetService(typeof(IEventObserver)) as IEventObserver);
    }
}
