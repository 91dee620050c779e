// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;
using Siemens.Automation.XRef.ExtensionContract.DataSource;

namespace Siemens.Automation.XRef.Dlcs
{
    /// <summary>The cross-reference data management DLC (Siemens.Automation.XRef.Dlcs.XRefDataManagementDlc): the data collector editors hand their selection to.</summary>
    public class XRefDataManagementDlc : StandInDlc, IXRefDataCollector
    {
    }
}
