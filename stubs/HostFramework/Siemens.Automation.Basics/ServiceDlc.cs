// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics
{
    /// <summary>Base of the stand-in's service DLCs: attaches to a working context and does nothing else on load or unload.</summary>
    public abstract class ServiceDlc : IDlc
    {
        public IWorkingContext WorkingContext { get; private set; }

        public virtual bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public virtual void PostAttach()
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
    }
}
