// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The persistence DLC: hands out the context of the project that is open (the last one read).</summary>
    public class CorePersistence : IDlc, ICorePersistence, System.IServiceProvider
    {
        private static readonly Notification.NotificationService s_NotificationService = new Notification.NotificationService();

        /// <summary>The notification service of the project (one for all persistence DLCs of the process).</summary>
        public object GetService(System.Type serviceType)
        {
            return serviceType != null && serviceType.IsInstanceOfType(s_NotificationService) ? s_NotificationService : null;
        }

        public bool IsReadOnly => false;

        public ICoreContext ProjectContext => CoreProject.Current?.Context;

        /// <summary>A transaction on the in-memory project: changes are kept as they are made.</summary>
        public CoreTransaction BeginTransaction() => new CoreTransaction();

        public bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public void PostAttach() { }

        public void PreDetach() { }

        public void Detach() { }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; private set; }
    }

    /// <summary>A transaction on the in-memory project: changes are kept as they are made.</summary>
    public sealed class CoreTransaction : Transaction
    {
    }

    /// <summary>A transaction: committed once, disposed after.</summary>
    public class Transaction : System.IDisposable
    {
        public bool Committed { get; private set; }

        public void Commit() => Committed = true;

        public void Dispose()
        {
        }
    }
}
