// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public static class IecplUtilities
    {
        public static IIECPLObject GetIECPLObject(ICoreObject coreObject) => coreObject as IIECPLObject;

        /// <summary>True when the object lies in the project's card reader (a memory card), not under a controller.</summary>
        public static bool IsWelratorMemoryCardContext(ICoreObject coreObject) => IsScopeCardReader(coreObject);

        /// <summary>True when the object was found in the accessible devices (the life list), not in the project.</summary>
        public static bool IsScopeLifeList(this ICoreObject coreObject) => HasAncestorOfType(coreObject, "LifeList");

        public static bool IsScopeCardReader(this ICoreObject coreObject) => HasAncestorOfType(coreObject, "CardReader");

        /// <summary>True for an object on a controller of the classic series (attribute "Classic" of its controller).</summary>
        public static bool IsClassicPLC(this ICoreObject coreObject)
        {
            var target = coreObject.GetTarget() as CoreObject;
            return target != null && string.Equals(target.GetAttribute("Classic") as string, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The block logic of the object (the object itself when it is a block); null otherwise.</summary>
        public static object GetBusinessLogicBlock(ICoreObject coreObject) => coreObject as IBlock;

        private static bool HasAncestorOfType(ICoreObject coreObject, string typeName)
        {
            for (ICoreObject current = coreObject; current != null; current = current.GetParent())
            {
                if (string.Equals(current.TypeName, typeName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
