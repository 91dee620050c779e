// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>Facts about blocks and their controllers.</summary>
    public static class IecplUtilities
    {
        /// <summary>
        /// True when the object's controller (or the object, if it is one) is of the classic
        /// family: its attribute "Classic" is true.
        /// </summary>
        public static bool IsClassicPLC(this ICoreObject coreObject)
        {
            ICoreObject controller = coreObject?.GetTarget() ?? coreObject;
            return string.Equals((controller as CoreObject)?.GetAttribute("Classic") as string, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The block object of a core object; null when it is none.</summary>
        public static IIECPLObject GetIECPLObject(ICoreObject coreObject)
        {
            return coreObject as IIECPLObject ?? (coreObject as IServiceProvider)?.GetService(typeof(IIECPLObject)) as IIECPLObject;
        }

        /// <summary>True when the object lies in the project's card reader (a memory card), not under a controller.</summary>
        public static bool IsWelratorMemoryCardContext(ICoreObject coreObject) => IsScopeCardReader(coreObject);

        /// <summary>True when the object was found in the accessible devices (the life list), not in the project.</summary>
        public static bool IsScopeLifeList(this ICoreObject coreObject) => HasAncestorOfType(coreObject, "LifeList");

        public static bool IsScopeCardReader(this ICoreObject coreObject) => HasAncestorOfType(coreObject, "CardReader");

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
