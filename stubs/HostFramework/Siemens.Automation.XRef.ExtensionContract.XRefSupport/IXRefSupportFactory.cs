// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.XRef.ExtensionContract.XRefSupport
{
    /// <summary>A product's DLC that hands the cross-reference list its supports.</summary>
    public interface IXRefSupportFactory
    {
        IEnumerable<IXRefSupport> CreateXRefSupports();
    }
}
