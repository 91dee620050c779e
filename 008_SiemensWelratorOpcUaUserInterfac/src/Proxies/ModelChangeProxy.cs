/*
 * Gives read access to three registered views and their browsable grids by fixed id. Every
 * property read resolves the IModelChangeService afresh from the view passed to the constructor,
 * so nothing is cached. Any missing step, whether service, registration or browsable, yields null.
 */
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Services;

namespace Siemens.Welrator.OpcUa.UserInterface.Proxies
{
    internal class ModelChangeProxy
    {
        /// <summary>
        /// These ids must equal the ids used when the views were registered with the model change
        /// service.
        /// </summary>
        private const string s_ReadWriteView = "ReadWrite";
        private const string s_TreeView = "TreeView";
        private const string s_ServerInterfaceView = "Interface";
        private readonly IView m_View;

        public ModelChangeProxy(IView view)
        {
            m_View = view;
        }

        public IBrowsableGrid CenterViewBrowsable
        {
            get
            {
                return GetBrowsable(s_ReadWriteView);
            }
        }

        public IBrowsableGrid TreeViewBrowsable
        {
            get
            {
                return GetBrowsable(s_TreeView);
            }
        }

        public IBrowsableGrid ServerInterfaceBrowsable
        {
            get
            {
                return GetBrowsable(s_ServerInterfaceView);
            }
        }

        public IView CenterView
        {
            get
            {
                return GetView(s_ReadWriteView);
            }
        }

        public IView TreeViewGrid
        {
            get
            {
                return GetView(s_TreeView);
            }
        }

        public IView ServerInterfaceGrid
        {
            get
            {
                return GetView(s_ServerInterfaceView);
            }
        }

        private IView GetView(string viewId)
        {
            var modelChangeService = m_View?.GetService(typeof(IModelChangeService)) as IModelChangeService;
            return modelChangeService?.GetView(viewId);
        }

        private IBrowsableGrid GetBrowsable(string viewId)
        {
            var centerView = GetView(viewId);
            // This requests the IBrowsableGrid service type directly, so a view must answer that
            // exact type for a browsable to be returned.
            return centerView?.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid;
        }
    }
}
