/*
 * Treats every relation as matching and ignores the source object, referenced object and reference
 * info it is given.
 */
using Siemens.Automation.XRef.Data;
using Siemens.Automation.XRef.ExtensionContract.XRefSupport;

namespace Siemens.Welrator.OpcUa.BusinessLogic.XRef
{
    internal class XRefListNodeResultMatching : IXRefResultMatching
    {
        public bool IsRelationMatching(IXRefHierarchyObject sourceObject, IXRefHierarchyObject referencedObject, ReferenceInfo referenceInfo)
        {
            return true;
        }
    }
}
