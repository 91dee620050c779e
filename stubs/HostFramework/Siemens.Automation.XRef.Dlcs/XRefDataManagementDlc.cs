// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;
using Siemens.Automation.XRef.ExtensionContract.DataSource;

namespace Siemens.Automation.XRef.Dlcs
{
    /// <summary>The cross-reference data management DLC (Siemens.Automation.XRef.Dlcs.XRefDataManagementDlc): the data collector editors hand their selection to.</summary>
    public class XRefDataManagementDlc : IDlc, IXRefDataCollector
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
