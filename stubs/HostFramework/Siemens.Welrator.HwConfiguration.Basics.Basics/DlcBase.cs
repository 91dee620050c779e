// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    /// <summary>A DLC that keeps its working context and calls the overridable attach and detach hooks.</summary>
    public abstract class DlcBase : IDlc
    {
        public IWorkingContext WorkingContext { get; private set; }

        public virtual string ClassName => GetType().FullName;

        public virtual PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public virtual bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public virtual void Detach()
        {
            WorkingContext = null;
        }

        public virtual IDlc Clone(IWorkingContext workingContext) => null;

        public virtual void PostAttach()
        {
        }

        public virtual void PreDetach()
        {
        }
    }
}
