// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics
{
    /// <summary>The stand-in's working context: it owns one DLC manager.</summary>
    public class WorkingContext : IWorkingContext, Siemens.Automation.Security.AccessControl.IPlatformServiceContainer
    {
        public WorkingContext(IWorkingContext parent = null)
        {
            Parent = parent;
            DlcManager = new DlcManager(this);
            if (parent == null)
            {
                s_Current = this;
            }
            if (ApplicationWorkingContextInBusinessLogic == null)
            {
                ApplicationWorkingContextInBusinessLogic = this;
            }
        }

        public IDlcManager DlcManager { get; }

        public IWorkingContext Parent { get; }

        /// <summary>The application's working context as the business logic sees it; set by the host.</summary>
        public static IWorkingContext ApplicationWorkingContextInBusinessLogic { get; set; }

        [System.ThreadStatic]
        private static WorkingContext s_Current;

        /// <summary>The root working context created last on this thread: the one the host (or a test) runs in.</summary>
        public static WorkingContext Current => s_Current;

        public IDlcResolver DlcResolver => new LoadedDlcResolver(DlcManager as DlcManager);

        public bool IsViewContext => false;

        public IWorkingContext SiblingInBusinessLogicContext => null;

        /// <summary>Finds a loaded DLC by the service it offers.</summary>
        private sealed class LoadedDlcResolver : IDlcResolver
        {
            private readonly DlcManager m_Manager;

            public LoadedDlcResolver(DlcManager manager)
            {
                m_Manager = manager;
            }

            public T Get<T>() where T : class
            {
                foreach (object loaded in m_Manager?.LoadedObjects ?? new object[0])
                {
                    if (loaded is T service)
                    {
                        return service;
                    }
                }
                return null;
            }
        }

        public bool IsDetached { get; set; }

        public string Scope { get; set; }

        /// <summary>A platform service by its id: the DLC of that id.</summary>
        public object GetService(string serviceId) => DlcManager.Load(serviceId);

        Siemens.Automation.ObjectFrame.ICorePersistence Siemens.Automation.Security.AccessControl.IPlatformServiceContainer.GetService(object p0) => GetService(p0 as string) as Siemens.Automation.ObjectFrame.ICorePersistence;
    }
}
