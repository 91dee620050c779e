// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Automation.FrameApplication
{
    /// <summary>A selection of the frame: the selected object and the object worked on.</summary>
    public class SelectionProvider : Siemens.Automation.CommonServices.SelectionProviderBase, IDlc
    {
        public SelectionProvider(object primarySelection, object workedOnObject)
        {
            SetSelection(primarySelection, workedOnObject, new[] { primarySelection });
        }

        /// <summary>The application's selection (the host's DLC "Siemens.Automation.CommonServices.SelectionProvider"): empty at first.</summary>
        public SelectionProvider()
        {
        }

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
