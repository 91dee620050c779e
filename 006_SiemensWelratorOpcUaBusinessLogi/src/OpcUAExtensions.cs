/*
 * Extension methods that read and write the Subtype of a core object's ICoreAttributes set. On a
 * deleted object, reading returns an empty string and writing does nothing. When the attribute set
 * is missing, both methods throw InvalidOperationException.
 */
using System;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    public static class OpcUaExtensions
    {
        public static string GetSubType(this ICoreObject coreObject)
        {
            // This check comes first, so deleted objects never reach the attribute-set lookup.
            if (coreObject.IsDeleted)
            {
                return string.Empty;
            }
            
            if (!(coreObject.GetAttributeSet(typeof(ICoreAttributes)) is ICoreAttributes oms))
                throw new InvalidOperationException("The CoreAttributeSet is not available");
            return oms.Subtype;
        }

        public static void SetSubType(this ICoreObject coreObject, string subType)
        {
            if (coreObject.IsDeleted)
            {
                return;
            }
            
            if (!(coreObject.GetAttributeSet(typeof(ICoreAttributes)) is ICoreAttributes oms))
                throw new InvalidOperationException("The CoreAttributeSet is not available");

            oms.Subtype = subType;
        }
    }
}
