// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.XRef.Data;

namespace Siemens.Automation.XRef.ExtensionContract.XRefSupport
{
    /// <summary>What a product tells the cross-reference list about the objects of one kind.</summary>
    public interface IXRefSupport
    {
        IXRefHierarchyObject GetXRefHierarchyObject(IBrowsable browsable);

        IDetailedDisplayInformation GetDisplayInformation(IXRefHierarchyObject source, ReferenceInfo sourceDetails);

        IDisplayInformation GetDisplayInformation(IXRefHierarchyObject hierarchyObject);
    }
}
