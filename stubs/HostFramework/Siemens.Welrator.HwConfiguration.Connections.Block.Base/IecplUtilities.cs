// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Welrator.PlcLanguages.BlockLogic;

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    public static class IecplUtilities
    {
        /// <summary>
        /// The business logic of a data block of the in-memory project: a global DB unless its
        /// DatablockType attribute says Instance or GlobalTOObject; null for other objects.
        /// </summary>
        public static IDataBlock GetBusinessLogicBlock(object block)
        {
            var coreObject = block as CoreObject;
            return coreObject != null && coreObject.IsTypeOf("DataBlock") ? new DataBlockLogic(coreObject) : null;
        }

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
        }
    }
}
