/*
 * Walks the hardware object graph of device items, nodes and subnets through linked-object
 * relations and attribute sets, starting from a CPU or module and moving outward.
 * GetFirstEthernetNode searches a device item and then its child elements depth-first for the
 * first node of node type 3, and GetSubnetFromCpu passes that node to GetSubnetFromNode to reach
 * the subnet. Other helpers climb container or parent links (GetNodeCarrier, GetProject) or build
 * names with type suffixes for display. Most methods answer a missing input or a missing linked
 * object with null, 0 or an empty string instead of throwing. The class keeps no state, so its
 * methods can be called in any order.
 */
using Siemens.Automation.DomainModel;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.HwConfiguration.Model;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
    /// <summary>
    /// Class to return all possible parent objects for navigating the class diagram.
    /// Enables navigation starting from the cpu outward.
    /// </summary>
    public class WizardNavigation
    {
        /// <summary>
        /// Gets an EthernetNode for a DeviceItem (or a module/submodule).
        /// </summary>
        internal static ICoreObject GetFirstEthernetNode(ICoreObject deviceItem)
        {
            // This check also ends the recursion when a child element in the collection is null.
            if (deviceItem == null)
                return null;

            // node for module/submodule itself
            ICoreObject node = GetNodeFromDeviceItem(deviceItem, 3);
            if (node != null)
                return node;

            // traverse all children to find a DeviceItem which has an ethernet node
            using (ICoreObjectCollection collection = deviceItem.GetLinkedObjects((RelationId)(int)BaseDeviceItemData.Elements))
            {
                if (collection == null)
                    return null;
                // Depth-first: the first child subtree that yields a node wins, so the result
                // follows the order of the Elements collection.
                foreach (ICoreObject childDeviceItem in collection)
                {
                    node = GetFirstEthernetNode(childDeviceItem);
                    if (node != null)
                        return node;
                }
            }
            return null;
        }

        internal ICoreObject GetNodeCarrier(ICoreObject node)
        {
            ICoreObject nodeCarrier = node == null ? null : node.GetLinkedObject(NodeData.DeviceItem);

            IDeviceItemData deviceItemData = nodeCarrier == null ? null : nodeCarrier.GetAttributeSet(typeof(IDeviceItemData), false) as IDeviceItemData;
            if (deviceItemData == null)
                return null;

            // Climbs Container links until an item has the bit with value 2 set in DeviceItemType.
            // For example, an item of type 4 leads to its container, and a container of type 3 is
            // returned. If the container chain ends, the loop breaks and null is returned. A
            // container without IDeviceItemData also ends the loop, and that container is
            // returned.
            while (deviceItemData != null && ((deviceItemData.DeviceItemType & 2L) == 0L))
            {
                nodeCarrier = nodeCarrier.GetLinkedObject(DeviceItemData.Container);
                if (nodeCarrier == null)
                    break;
                deviceItemData = nodeCarrier.GetAttributeSet(typeof(IDeviceItemData), false) as IDeviceItemData;
            }
            return nodeCarrier;
        }

        internal ICoreObject GetSubModule(ICoreObject node)
        {
            // create intance only for sub modules, otherwise set it null
            ICoreObject nodeSubModule = node == null ? null : node.GetLinkedObject(NodeData.Parent);

            IDeviceItemData item = nodeSubModule == null ? null : nodeSubModule.GetAttributeSet(typeof(IDeviceItemData), false) as IDeviceItemData;
            if (item == null)
                return null;

            // The bit with value 4 must be set: type 6 passes, while type 2 returns null.
            if ((item.DeviceItemType & 4L) != 4L)
                return null;
            
            return nodeSubModule;
        }

        internal string GetDisplayNameRemotePartner(ICoreObject item, string name)
        {
            // to get the correct name add also the type information
            // e.g. [IE interface/8x]
            if (item == null)
                return name;
            IDeviceItemData deviceItemData = item.GetAttributeSet(typeof(IDeviceItemData)) as IDeviceItemData;
            // The null-conditional covers both a missing attribute set and an empty type name, and
            // either case returns the name unchanged. For example, "PLC_1" with type name "X"
            // becomes "PLC_1 [X]".
            if (string.IsNullOrEmpty(deviceItemData?.InvariantTypeName))
                return name;
            string typeName = " [" + deviceItemData.InvariantTypeName + "]";
            return name + typeName;
        }

        internal string GetDisplayNameFromTarget(ICoreObject item)
        {
            if (item == null)
                return string.Empty;

            ICoreAttributes coreAttributes = item.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
            IDeviceItemData deviceItemData = item.GetAttributeSet(typeof(IDeviceItemData), false) as IDeviceItemData;

            string strType = string.Empty;

            // add type information for modules and sub modules
            if (!string.IsNullOrEmpty(deviceItemData?.InvariantTypeName))
            {
                strType = " [" + deviceItemData.InvariantTypeName + "]";
            }
            else
            {
                // The device-level type name is used only when the device item has none.
                IDeviceData deviceData = item.GetAttributeSet(typeof(IDeviceData), false) as IDeviceData;
                if (!string.IsNullOrEmpty(deviceData?.InvariantTypeName))
                    strType = " [" + deviceData.InvariantTypeName + "]";
            }
            // A missing ICoreAttributes gives an empty string even when a type suffix was found.
            return coreAttributes != null ? coreAttributes.Name + strType : string.Empty;
        }

        internal ICoreObject GetSubnetFromCpu(ICoreObject cpu)
        {
            if (cpu == null)
                return null;

            ICoreObject node = GetFirstEthernetNode(cpu);
            if (node != null)
                return GetSubnetFromNode(node);

            return null;
        }

        internal byte GetNetTypeFromSubnet(ICoreObject subnet)
        {
            ISubnetData item = subnet == null ? null : subnet.GetAttributeSet(typeof(ISubnetData)) as ISubnetData;
            if (item == null)
                return 0;

            // adapt public net type to the internal one
            switch (item.NetType)
            {
                // Values 0 to 3 pass through unchanged, and any other value maps to 0, so 7
                // returns 0.
                case 0: return 0;
                case 1: return 1;
                case 2: return 2;
                case 3: return 3;
                default:
                    return 0;
            }
        }

        internal byte GetSubnetTypeFromNode(ICoreObject node)
        {
            if (node == null)
                return 0;

            ICoreObject subnetObj = node.GetLinkedObject(NodeData.Subnet);
            int netType;
            // A node without a linked subnet takes its type from the node itself. A linked subnet
            // without ISubnetData returns 0 and gets no such fallback.
            if (subnetObj != null)
            {
                ISubnetData item = subnetObj.GetAttributeSet(typeof(ISubnetData)) as ISubnetData;
                if (item == null)
                    return 0;

                // adapt public net type to the inernal one
                netType = item.NetType;
            }
            else
                netType = WizardUtilities.GetNodeType(node);

            switch (netType)
            {
                case 0: return 0;
                case 1: return 1;
                case 2: return 2;
                case 3: return 3;
                default:
                    return 0;
            }
        }

        public ICoreObject GetSubnetFromNode(ICoreObject node)
        {
            if (node == null)
                return null;
            return node.GetLinkedObject(NodeData.Subnet);
        }

        public ICoreObject GetProject(ICoreObject cpu)
        {
            if (cpu == null)
                return null;

            ICoreObject project = cpu;
            // The search starts at the parent, so the passed object itself is never returned. The
            // first ancestor of type ProjectData is the result, or null if no ancestor has that
            // type.
            while (project != null)
            {
                project = project.GetParent();
                if (project != null && project.IsTypeOf("Siemens.Automation.DomainModel.ProjectData"))
                        return project;
            }
            return null;
        }

        internal string GetNameFromCoreObject(ICoreObject coreObject)
        {
            if (coreObject == null)
                return string.Empty;

            ICoreAttributes coreAttributes = coreObject.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
            if (coreAttributes != null)
            {
                return coreAttributes.Name;
            }
            return string.Empty;
        }

        //input: deviceItem can be a module/submodule or the submodule interface
        private static ICoreObject GetNodeFromDeviceItem(ICoreObject deviceItem, int nodeType)
        {
            // deviceItem must not be null here; GetFirstEthernetNode checks this before calling.
            using (ICoreObjectCollection nodes = deviceItem.GetLinkedObjects(
                                                                      (RelationId)(int)NodeData.InRelations.DeviceItemNodes
                                                                    ))
            {
                if (nodes == null)
                    return null;

                foreach (ICoreObject node in nodes)
                {
                    // A nodeType of 0 or less accepts the first linked node of any type.
                    if (nodeType <= 0 || nodeType == WizardUtilities.GetNodeType(node))
                        return node;
                }
            }

            return null;
        }
    }
}
