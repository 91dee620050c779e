// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>
    /// Helpers on core objects. The controller facts come from attributes of the controller object:
    /// CpuFamily ("S7-300", "S7-1200", "S7-1500", "ET200SP", "WinAC1500"), IsHCpu, SupportsTypeSafeDBs,
    /// SupportsProgrammedMulticast, IsClusterIpActive, NodeType (on nodes), SubType (on blocks).
    /// </summary>
    public static class CoreObjectExtensions
    {
        public static string GetName(this ICoreObject coreObject) => coreObject?.Name;

        /// <summary>The controller an object lies under: the first object upwards that has a CpuFamily, or the top.</summary>
        public static ICoreObject GetTarget(this ICoreObject coreObject)
        {
            ICoreObject current = coreObject;
            while (current != null)
            {
                if (Attribute(current, "CpuFamily") != null)
                {
                    return current;
                }
                current = current.GetParent();
            }
            return null;
        }

        public static bool IsHCpu(this ICoreObject target) => Flag(target, "IsHCpu");

        public static bool IsCpuTypeBase300(this ICoreObject target) => Family(target, "S7-300");

        public static bool IsCpuTypeBase1200(this ICoreObject target) => Family(target, "S7-1200");

        public static bool IsCpuTypeBaseEt200Sp(this ICoreObject target) => Family(target, "ET200SP");

        public static bool IsCpuTypeBaseWinAc1500(this ICoreObject target) => Family(target, "WinAC1500");

        public static bool CpuSupportsTypeSafeDBs(this ICoreObject target) => Flag(target, "SupportsTypeSafeDBs");

        public static bool CpuNativeInterfaceSupportsProgrammedMulticast(this ICoreObject target) => Flag(target, "SupportsProgrammedMulticast");

        public static bool IsClusterIpActive(this ICoreObject coreObject) => Flag(coreObject, "IsClusterIpActive");

        public static int GetNodeType(this ICoreObject node)
        {
            return int.TryParse(Attribute(node, "NodeType")?.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int nodeType) ? nodeType : 0;
        }

        /// <summary>The network nodes (objects of type Node) below an object, of the given node type (0: any).</summary>
        public static List<ICoreObject> GetNodes(this ICoreObject coreObject, int nodeType)
        {
            var result = new List<ICoreObject>();
            if (coreObject is CoreObject owner)
            {
                result.AddRange(owner.Descendants().Where(o => o != owner && o.IsTypeOf("Node") && (nodeType == 0 || nodeType == 7 || o.GetNodeType() == nodeType)));
            }
            return result;
        }

        public static object GetBusinessLogicBlock(this ICoreObject block) => block?.GetCoreService(typeof(object)) ?? block;

        public static string GetSubTypeAsString(this ICoreObject block) => Attribute(block, "SubType")?.ToString() ?? string.Empty;

        public static T GetBlockInterfaceService<T>(this ICoreObject block) where T : class => block?.GetService<T>();

        private static object Attribute(ICoreObject coreObject, string name) => (coreObject as CoreObject)?.GetAttribute(name);

        private static bool Flag(ICoreObject coreObject, string name)
        {
            object value = Attribute(GetTarget(coreObject) ?? coreObject, name) ?? Attribute(coreObject, name);
            return value != null && string.Equals(value.ToString(), "true", StringComparison.OrdinalIgnoreCase);
        }

        private static bool Family(ICoreObject coreObject, string family)
        {
            return string.Equals(Attribute(GetTarget(coreObject) ?? coreObject, "CpuFamily")?.ToString(), family, StringComparison.OrdinalIgnoreCase);
        }
    }
}
