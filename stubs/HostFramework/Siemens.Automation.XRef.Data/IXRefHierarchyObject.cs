// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.XRef.Data
{
    public interface IXRefHierarchyObject
    {
        ICoreObject GetPrimaryObject();
        ICoreObject GetScopeObject();
        Binary GetSubObject();
        XRefObjectType GetXRefObjectType();
    }
}
