using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.DomainServices.StructureProvider.TypeSystem;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    /// <summary>
    /// Extension helpers over IStructureItem: access rights, the backing core object, and member
    /// lookups.
    /// </summary>
    internal static class IStructureItemExtension
    {
        /// <summary>
        /// Tries to find the corresponding row representative in the DataProvider. Returns null if none found.
        /// Prerequisite: Structureitem needs be provider info serviceprovider
        /// </summary>
        public static Grid.IBrowsableRow FindCorrespondingRow(this IStructureItem i, IServiceProvider service, WelratorInterfaceNodeTypes nodeType)
        {
            // Looks up the row by the item's LidPath. LidPath is null when the item provides no
            // IMember service.
            return SimaticElementsNodeService.FindCorrespondingRowFromStructureItem(nodeType, service, i.LidPath());
        }

        /// <summary>
        /// Tries to find the corresponding row representative in the DataProvider. Returns null if none found.
        /// Prerequisite: Structureitem needs be provider info serviceprovider
        /// </summary>
        public static Grid.IBrowsableRow FindCorrespondingRow(this IStructureItem i, IServiceProvider service)
        {
            // Same lookup as the overload above, with the node type fixed to ProgramBlockFolder.
            return SimaticElementsNodeService.FindCorrespondingRowFromStructureItem(WelratorInterfaceNodeTypes.ProgramBlockFolder, service, i.LidPath());
        }

        /// <summary>
        ///returns true if the accessablity is HMI accessable
        /// </summary>
        public static bool IsHmiAccessible(this IStructureItem i)
        {
            // Data blocks and technology objects answer from their own accessibility flags, and
            // the per-consumer rights below are never consulted for them.
            ICoreObject coreObject = i.GetCoreObject();
            if (coreObject != null && coreObject.IsDatablock())
            {
                return coreObject.IsDBHmiAccessible();
            }
            if (coreObject != null && coreObject.IsTechnologyObject())
            {
                return coreObject.IsTOHmiAccessable();
            }

            // Both the HMI and the OPC UA consumer need the Read bit set. Having read access for
            // just one of them yields false.
            bool hmiRead = (((int)i.Access[Consumer.Hmi]) & (int)AccessRightDetail.Read) == (int)AccessRightDetail.Read;
            bool opcRead = (((int)i.Access[Consumer.OpcUa]) & (int)AccessRightDetail.Read) == (int)AccessRightDetail.Read;
            bool access = hmiRead && opcRead;
            return access;
        }

        /// <summary>
        /// returns true is it is writable in HMI 
        /// </summary>
        public static bool IsHmiWritable(this IStructureItem i)
        {
            ICoreObject item = i.GetCoreObject();
            if (item != null && item.IsDatablock())
            {
                return !item.IsDbWriteProtected();
            }

            // Both the HMI and the OPC UA consumer need the Write bit set.
            bool hmi = (((int)i.Access[Consumer.Hmi]) & (int)AccessRightDetail.Write) == (int)AccessRightDetail.Write;
            bool opc = (((int)i.Access[Consumer.OpcUa]) & (int)AccessRightDetail.Write) == (int)AccessRightDetail.Write;
            return hmi && opc;
        }

        /// <summary>
        /// returns if it is deleted
        /// </summary>
        public static bool IsDeleted(this IStructureItem i)
        {
            ICoreObject item = i.GetCoreObject();
            return item != null && item.IsDeleted;
        }

        /// <summary>
        /// returns the coreObject for the given structureItem
        /// </summary>
        public static ICoreObject GetCoreObject(this IStructureItem i)
        {
            return i.GetService(typeof(ICoreObject)) as ICoreObject;
        }

        public static string CtsDataTypeName(this IStructureItem i)
        {
            // Returns an empty string when the data type has no CTS type.
            IDataType dataType = i.DataType;
            if (dataType.HasCtsDataType == false)
                return string.Empty;
            return dataType.CtsDataType.Name;
        }

        /// <summary>
        /// returns the member id
        /// </summary>
        public static uint MemberId(this IStructureItem i)
        {
            var element = i.GetService<IMember>();
            // uint.MaxValue stands for "no member" here.
            if (element == null)
                return uint.MaxValue;
            return element.Id;
        }

        /// <summary>
        /// Returns the lidPath
        /// </summary>
        public static uint[] LidPath(this IStructureItem i)
        {
            return i.GetService<IMember>()?.LidPath;
        }

        /// <summary>
        /// returns the value as a string
        /// </summary>
        public static string Value(this IStructureItem i)
        {
            // Always returns an empty string.
            return string.Empty;
        }

        /// <summary>
        /// returns the member
        /// </summary>
        public static IMember GetMember(this IStructureItem i)
        {
            return i.GetService<IMember>();
        }

        public static bool IsEqual(this IStructureItem i, IStructureItem item)
        {
            if (item == null)
                return false;
            // Uses the item's own Equals, so the meaning of equality depends on the IStructureItem
            // implementation.
            return i.Equals(item);
        }
    }
}
