// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public static class IecplUtilities
    {
        public static IIECPLObject GetIECPLObject(ICoreObject coreObject) => coreObject as IIECPLObject;

        /// <summary>The controller family, as the controller's attribute Family gives it (e.g. S7-1500).</summary>
        private static string Family(ICoreObject coreObject)
        {
            var controller = CoreObjectNavigation.GetTarget(coreObject) as CoreObject;
            return controller?.GetAttribute("Family") as string ?? string.Empty;
        }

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

        public static bool Is1500PLC(ICoreObject coreObject) => Family(coreObject) == "S7-1500";

        /// <summary>An S7-300 or S7-400 controller.</summary>
        public static bool IsClassicPLC(ICoreObject coreObject) => Family(coreObject) == "S7-300" || Family(coreObject) == "S7-400";

        /// <summary>The object lies below the accessible devices (life list) of an online scan.</summary>
        public static bool IsScopeLifeList(ICoreObject coreObject) => HasAncestorOfType(coreObject, "LifeList");

        /// <summary>The object lies on a memory card in a card reader.</summary>
        public static bool IsScopeCardReader(ICoreObject coreObject) => HasAncestorOfType(coreObject, "CardReader");

        /// <summary>The block behind a block object (a data block or a technology object's data block); null for other objects.</summary>
        public static object GetBusinessLogicBlock(ICoreObject coreObject)
        {
            if (coreObject == null)
            {
                return null;
            }
            string typeName = coreObject.TypeName ?? string.Empty;
            return typeName.EndsWith("Block", StringComparison.Ordinal) || typeName.EndsWith("BlockData", StringComparison.Ordinal) || typeName == "TechnologicalFeatureData"
                ? new BusinessLogicBlock(coreObject)
                : null;
        }
    }
}
