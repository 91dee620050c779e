// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>
    /// The persistence of the project opened in a working context: hands out the project context and
    /// the notification service of the in-memory project.
    /// </summary>
    public class CorePersistence : IDlc, IServiceProvider, ICorePersistence
    {
        private CoreProject m_Project;

        public ICoreContext ProjectContext => m_Project?.Context;

        public bool IsReadOnly => false;

        public IQueryExpression CreateQuery(string queryText) => m_Project?.Context.CreateQuery(queryText);

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(INotificationService))
            {
                return m_Project?.Notifications;
            }
            return serviceType.IsInstanceOfType(this) ? this : null;
        }

        public bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            m_Project = CoreProject.Of(workingContext);
            return true;
        }

        public void PostAttach()
        {
        }

        public void PreDetach()
        {
        }

        public void Detach()
        {
        }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; private set; }
    }
}
