// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>Attribute sets of a core object and whether it is a multi-instance.</summary>
    public static class CoreObjectAttributeExtensions
    {
        /// <summary>The attribute set of that interface; null when the object serves none.</summary>
        public static object TryGetAttributeSet(this ICoreObject coreObject, Type attributeSetType, bool create)
        {
            return coreObject?.GetAttributeSet(attributeSetType);
        }

        /// <summary>True for an instance that lives inside another block's data (attribute "IsMultiinstance").</summary>
        public static bool IsMultiinstance(this ICoreObject coreObject)
        {
            return string.Equals((coreObject as CoreObject)?.GetAttribute("IsMultiinstance") as string, "true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
