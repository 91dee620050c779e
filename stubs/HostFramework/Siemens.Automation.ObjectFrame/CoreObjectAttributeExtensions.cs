// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>Attribute sets and kinds of a core object, read from its attributes.</summary>
    public static class CoreObjectAttributeExtensions
    {
        /// <summary>The attribute set of that interface; null when the object serves none.</summary>
        public static object TryGetAttributeSet(this ICoreObject coreObject, Type attributeSetType, bool create)
        {
            return coreObject?.GetAttributeSet(attributeSetType);
        }

        /// <summary>The object's subtype (its attribute "Subtype"); null when it has none.</summary>
        public static string GetSubtype(this ICoreObject coreObject)
        {
            return (coreObject as CoreObject)?.GetAttribute("Subtype") as string;
        }

        /// <summary>True for a technology object (type TechnologyObject).</summary>
        public static bool IsTO(this ICoreObject coreObject)
        {
            return coreObject != null && string.Equals(coreObject.TypeName, "TechnologyObject", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>True for an instance that lives inside another block's data (attribute "IsMultiinstance").</summary>
        public static bool IsMultiinstance(this ICoreObject coreObject)
        {
            return string.Equals((coreObject as CoreObject)?.GetAttribute("IsMultiinstance") as string, "true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
