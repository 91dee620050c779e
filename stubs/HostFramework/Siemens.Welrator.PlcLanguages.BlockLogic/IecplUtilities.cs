// Part of the stand-in for the host framework.
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using System;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public static class IecplUtilities
    {
        public static IIECPLObject GetIECPLObject(ICoreObject coreObject) => coreObject as IIECPLObject;

        /// <summary>
        /// The business logic of a data block of the in-memory project: a global DB unless its
        /// DatablockType attribute says Instance or GlobalTOObject; null for other objects.
        /// </summary>
        public static IDataBlock GetBusinessLogicBlock(object block)
        {
            var coreObject = block as CoreObject;
            return coreObject != null && coreObject.IsTypeOf("DataBlock") ? new DataBlockLogic(coreObject) : null;
        }

        /// <summary>The controller family, as the controller's attribute Family gives it (e.g. S7-1500).</summary>
        internal static string Family(ICoreObject coreObject)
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
        public static bool IsClassicPLC(this ICoreObject coreObject) => Family(coreObject) == "S7-300" || Family(coreObject) == "S7-400";

        /// <summary>The object lies below the accessible devices (life list) of an online scan.</summary>
        public static bool IsScopeLifeList(this ICoreObject coreObject) => HasAncestorOfType(coreObject, "LifeList");

        /// <summary>The object lies on a memory card in a card reader.</summary>
        public static bool IsScopeCardReader(this ICoreObject coreObject) => HasAncestorOfType(coreObject, "CardReader");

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

        /// <summary>True when the object lies in the project's card reader (a memory card), not under a controller.</summary>
        public static bool IsWelratorMemoryCardContext(ICoreObject coreObject) => IsScopeCardReader(coreObject);

        private sealed class DataBlockLogic : IDataBlock
        {
            public DataBlockLogic(CoreObject coreObject)
            {
                CoreObject = coreObject;
                DatablockType type;
                if (!System.Enum.TryParse(coreObject.GetAttribute("DatablockType") as string, out type))
                {
                    type = Siemens.Welrator.Lang.Model.Blocks.DatablockType.Global;
                }
                string subtype = coreObject.GetAttribute("Subtype") as string ?? string.Empty;
                DatablockType = new DatablockTypeStructure { Type = type, OfType = new DatablockOfType(subtype.Substring(subtype.LastIndexOf('.') + 1)) };
            }

            public dynamic CoreObject { get; set; }

            public dynamic DatablockType { get; set; }

            /// <summary>A Boolean block attribute (e.g. an optimized access flag) given as "true" on the object.</summary>
            public bool GetBlockAttribute(object name)
            {
                return string.Equals((CoreObject as CoreObject)?.GetAttribute(System.Convert.ToString(name)) as string, "true", System.StringComparison.OrdinalIgnoreCase);
            }

        public dynamic SetExpandoBlockAttribute(params object[] args) => default;
        }
    }
}
