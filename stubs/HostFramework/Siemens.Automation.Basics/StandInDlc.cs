// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics
{
    /// <summary>
    /// What the stand-in's DLCs share: attached to a working context, nothing to do on the other steps of the
    /// life cycle, always unloadable, not cloned.
    /// </summary>
    public abstract class StandInDlc : IDlc
    {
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
}
