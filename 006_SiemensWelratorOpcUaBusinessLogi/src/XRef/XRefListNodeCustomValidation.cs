/*
 * Accepts a hierarchy object only when its object type equals the ListDataNodeClass value of
 * OpcUAObjectType; a null argument throws.
 */
using Siemens.Automation.XRef.Data;
using Siemens.Automation.XRef.ExtensionContract.XRefSupport;

namespace Siemens.Welrator.OpcUa.BusinessLogic.XRef
{
    internal class XRefListNodeCustomValidation : IXRefCustomObjectValidation
    {
        public bool Validate(IXRefHierarchyObject hierarchyObject)
        {
            return hierarchyObject.GetXRefObjectType() == (XRefObjectType)OpcUAObjectType.ListDataNodeClass;
        }
    }
}
