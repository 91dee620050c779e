using OmServices;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.Lang.Model.DataType;
using Siemens.Welrator.Lang.Model.Idents;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.Constants.Identification;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    /// <summary>
    /// Extension helpers over IMember. Most lookups return false, null or an empty string when the
    /// structure item or core object is missing, rather than throwing.
    /// </summary>
    internal static class IMemberExtension
    {
        private const string s_OPC_UA_ServerMethodPre = "OPC_UA_ServerMethodPre";
        private const string s_OPC_UA_ServerMethodPost = "OPC_UA_ServerMethodPost";
        /// <summary>
        /// Forwards to VirtualMethod.IsVirtualMethod. It is not an extension method, so it has to
        /// be called with the member as an explicit argument.
        /// </summary>
        public static bool IsVirtualMethod(IMember m)
        {
            return VirtualMethod.IsVirtualMethod(m);
        }

        /// <summary>
        /// Is the member an dataBlock
        /// </summary>
        public static bool IsDatablock(this IMember m)
        {
            IStructureItem structureItem = m.GetStructureItem();
            ICoreObject item = structureItem?.GetCoreObject();
            return item != null && item.IsDatablock();
        }

        /// <summary>
        /// Returns null rather than an empty list when the member has no ID, no indices, or an
        /// empty LastIndex. Callers can therefore test for null alone.
        /// </summary>
        public static IReadOnlyList<int> GetLastIndex(this IMember m)
        {
            MemberID memberId = m.MemberID;
            if (memberId == null)
                return null;
            if (!memberId.HasIndices)
                return null;
            // ToList enumerates the indices just to count them. Any non-empty sequence passes on
            // to be returned as is.
            if (memberId.LastIndex.ToList().Count <= 0)
                return null;
            return memberId.LastIndex;
        }

        /// <summary>
        /// Members have indices. Compare of the indices if existing.
        /// </summary>
        /// <param name="m"></param>
        /// <param name="member"></param>
        /// <returns></returns>
        private static bool AreIndicesEqual(this IMember m, IMember member)
        {
            // check of the indices
            var firstIndices = m.GetLastIndex();
            // A member without indices never compares as equal here. IsEqual treats that false
            // result as "no index information" and not as a mismatch.
            if (firstIndices == null)
                return false;
            var secondIndices = member?.GetLastIndex();
            if (secondIndices == null)
                return false;
            return LidPath.Equal(firstIndices, secondIndices);
        }

        /// <summary>
        /// compare of members
        /// </summary>
        /// <param name="m"></param>
        /// <param name="member"></param>
        /// <returns></returns>
        public static bool IsEqual(this IMember m, IMember member)
        {
            if (member == null)
                return false;


            // The identity check: Id, LocalId and the full LidPath must all match.
            var firstStage = m.Id == member.Id && m.LocalId == member.LocalId &&
                    LidPath.Equal(m.LidPath, member.LidPath);

            var secondStage = m.AreIndicesEqual(member);
            // If either member has no indices, the result falls back to the identity check alone.
            if (secondStage == false && (m.GetLastIndex() == null || member.GetLastIndex() == null))
            {
                return firstStage;
            }

            // Both members have indices here, so they must match as well as the identity check.
            return firstStage && secondStage;
        }

        /// <summary>
        /// Returns the depth of tree
        /// </summary>
        public static int Depth(this IMember m)
        {
            return m.AccessPath.Depth;
        }

        /// <summary>
        /// returns the coreobject of the member
        /// </summary>
        public static ICoreObject GetCoreObject(this IMember m)
        {
            // The core object comes from the type data's external type. For a member whose type is
            // not external, this can be null.
            return m.TypeData.GetExternalType();
        }

        public static IIECPLObject GetBlockLogic(this IMember m)
        {
            return m.TypeData.GetExternalBlockLogic();
        }

        /// <summary>
        /// Does the node exists children
        /// </summary>
        public static bool HasChildren(this IMember m)
        {
            return m.ChildrenCount > 0;
        }

        /// <summary>
        /// returns the children
        /// </summary>
        /// <returns></returns>
        public static IMemberList GetChildren(this IMember m)
        {
            return m.Children;
        }

        /// <summary>
        /// returns the structure Item
        /// </summary>
        public static IStructureItem GetStructureItem(this IMember m)
        {
            // The service lookup may throw for some members. Any exception is swallowed and turned
            // into null, so callers only ever need a null check.
            try
            {
                return m.GetService(typeof(IStructureItem)) as IStructureItem;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// return true if the structure item exists
        /// </summary>
        public static bool HasStructureItem(this IMember m)
        {
            return m.GetStructureItem() != null;
        }

        /// <summary>
        /// returns true if the member is an instance DB
        /// </summary>
        public static bool IsInstanceDb(this IMember m)
        {
            // Unlike IsDatablock, which goes through the structure item, this uses the core object
            // of the member's type.
            ICoreObject item = m.GetCoreObject();
            if (item == null)
                return false;
            return item.IsInstanceDb();
        }

        /// <summary>
        /// returns true if it is a datablock or a technology objekt
        /// </summary>
        public static bool IsObject(this IMember m)
        {
            ICoreObject item = m.GetCoreObject();
            if (item == null)
                return false;
            if (item.IsDatablock())
            {
                return true;
            }
            if (item.IsTechnologyObject())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns if it is a struct
        /// </summary>
        public static bool IsStruct(this IMember m)
        {
            // Assumes DataType is set whenever a structure item exists. IsArray adds a null check
            // for that case.
            IStructureItem item = m.GetStructureItem();
            if (item == null)
                return false;
            return item.DataType.IsStruct;
        }

        /// <summary>
        /// returns if it is an array or an array element
        /// </summary>
        public static bool IsArrayOrArrayElement(this IMember m)
        {
            bool isArrayElement = m.IsArrayElement();
            bool isArray = m.IsArray();
            return isArrayElement || isArray;

        }

        public static bool IsArrayElement(this IMember m)
        {
            var memberId = m.MemberID;
            if (memberId == null)
                return false;
            return memberId.IsArrayElement;
        }

        public static bool IsArray(this IMember m)
        {
            IStructureItem structureItem = m.GetStructureItem();
            if (structureItem?.DataType == null)
                return false;
            return structureItem.DataType.IsArray;
        }

        /// <summary>
        /// returns if it is a tag element
        /// </summary>
        public static bool IsTag(this IMember m)
        {
            ICoreObject coreObject = m.GetCoreObject();
            return coreObject != null && coreObject.IsTag();
        }

        /// <summary>
        /// is it a Tag Table element
        /// </summary>
        public static bool IsTagTable(this IMember m)
        {
            ICoreObject coreObject = m.GetCoreObject();
            return coreObject != null && coreObject.IsTagTable();
        }

        /// <summary>
        /// returns true if it is a tag constant
        /// </summary>
        public static bool IsTagConstant(this IMember m)
        {
            ICoreObject coreObject = m.GetCoreObject();
            return coreObject != null && coreObject.IsTagConstant();
        }

        /// <summary>
        /// returns the pathname
        /// </summary>
        public static string QuotedNamePath(this IMember m)
        {
            // Arrays and array elements get their quoted path from QuotedNamePathCreator. All
            // other members use the structure item's own quoted name path, or an empty string when
            // there is none.
            if (m.IsArrayOrArrayElement())
            {
                return QuotedNamePathCreator.QuotedNamePathOfAnArrayElement(m);
            }
            IStructureItem item = m.GetStructureItem();
            if (item == null)
                return string.Empty;
            return item.GetQuotedNamePath();
        }

        /// <summary>
        /// returns if it is a technology object
        /// </summary>
        public static bool IsTechnologyObject(this IMember m)
        {
            ICoreObject item = m.GetCoreObject();
            if (item == null)
                return false;
            if (item.IsTechnologyObject())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// returns the datablockId
        /// </summary>
        public static string GetDataBlockId(this IMember m)
        {
            ICoreObject dataBlock = m.GetDataBlock();
            if (dataBlock == null)
                return null;
            return dataBlock.Id.ToString();
        }

        public static ICoreObject GetDataBlock(this IMember m)
        {
            return m.MemberView.Block;
        }

        /// <summary>
        /// Returns true if a datablock name exists
        /// </summary>
        public static bool HasDataBlock(this IMember m)
        {
            // An instance-typed member counts as having a data block even when MemberView.Block is
            // null.
            return m.GetDataBlock() != null || m.TypeData.IsType(TypeClass.Instance);
        }

        /// <summary>
        /// Does the member contains functionblocks
        /// </summary>
        public static bool IsFunctionBlock(this IMember m)
        {
            return m.TypeData.IsType(TypeClass.StaticFunctionBlock);
        }

        /// <summary>
        /// returns the image resource for the given member
        /// </summary>
        public static ImageResource GetIcon(this IMember m)
        {
            // GetStructureItem can return null, in which case no icon is returned.
            var browsable = m.GetStructureItem()?.GetService<IBrowsable>();
            var type = browsable?.GetBrowsableType();
            return type?.GetIcon(browsable);
        }

        /// <summary>
        /// returns if the StructureType is a variable type information
        /// </summary>
        public static bool IsVariable(this IMember m)
        {
            IStructureItem item = m.GetStructureItem();
            if (item == null)
                return false;
            return item.DataType.IsElementary || item.DataType.IsString;
        }

        /// <summary>
        /// returns the value
        /// </summary>
        public static string Value(this IMember m, string configurationObjectId)
        {
            // The structure item takes precedence. Its Value is always an empty string, so the
            // configuration object ID is used only for members without a structure item.
            IStructureItem item = m.GetStructureItem();
            if (item != null)
            {
                return item.Value();
            }
            ICoreObject coreObject = m.GetCoreObject();
            return coreObject == null ? string.Empty : coreObject.Value(configurationObjectId);
        }

        /// <summary>
        /// returns the datablock type
        /// </summary>
        public static string DataBlockType(this IMember m)
        {
            IStructureItem item = m.GetStructureItem();
            if (item == null)
                return string.Empty;
            // The out parameter is required by the validator's signature, but its value is not
            // used here.
            Services.LocalDataValidatorService.DataTypeToCheck dataType;
            return Services.LocalDataValidatorService.GetStructureItemDataType(item, out dataType);
        }


        /// <summary>
        /// is a input argument section
        /// </summary>
        public static bool IsInputArgumentSection(this IMember m)
        {
            if (m.IsSection == false)
                return false;
            // A case-sensitive name match on the section name.
            return m.Name.Equals("Input");
        }

        /// <summary>
        /// returns true if it is an output argument section
        /// </summary>
        public static bool IsOutputArgumentSection(this IMember m)
        {
            if (m.IsSection == false)
                return false;
            return m.Name.Equals("Output");
        }

        /// <summary>
        /// returns true if the member is a method section
        /// </summary>
        public static bool IsMethodSection(this IMember m)
        {
            if (m.IsSection == false)
                return false;
            // Method sections are recognized by their section kind, not by their name.
            return m.Section == Section.ForVirtualBlock;
        }

        /// <summary>
        /// returns true if the member is an inOutArgument
        /// </summary>
        public static bool IsInOutArgument(this IMember m)
        {
            if (m.IsSection == false)
                return false;
            return m.Section == Section.InOut;
        }

        /// <summary>
        /// returns true if the member is an inArgument
        /// </summary>
        public static bool IsInputArgument(this IMember m)
        {
            if (m.IsSection == false)
                return false;
            return m.Section == Section.Input;
        }

        /// <summary>
        /// returns true if the member is an outArgument
        /// </summary>
        public static bool IsOutputArgument(this IMember m)
        {
            if (m.IsSection == false)
                return false;
            return m.Section == Section.Output;
        }

        public static bool IsOpcUaMethod(this IMember m)
        {
            bool isPre = false;
            bool isPost = false;
            // The type name is compared without constants against the Pre and Post server method
            // types. A match on either one counts.
            string typeName = m.TypeData.GetTypeNameWithoutConstants(false);
            if (typeName.Equals(s_OPC_UA_ServerMethodPre))
            {
                isPre = true;
            }

            if (typeName.Equals(s_OPC_UA_ServerMethodPost))
            {
                isPost = true;
            }

            return isPre || isPost;

        }
        public static IMember GetParent(this IMember m)
        {
            return m.Parent as IMember;
        }

        /// <summary>
        /// True only when the children include both a Pre and a Post server method member. Having
        /// just one of them is not enough.
        /// </summary>
        public static bool HasOpcUaMethods(this IMember m)
        {
            var children = m?.Children;
            if (children == null)
                return false;

            bool isPre = false;
            bool isPost = false;
            foreach (var member in children)
            {
                // A null type name throws here, because Equals is called on it.
                string typeName = member.TypeData.GetTypeNameWithoutConstants(false);
                if (typeName.Equals(s_OPC_UA_ServerMethodPre))
                {
                    isPre = true;
                }

                if (typeName.Equals(s_OPC_UA_ServerMethodPost))
                {
                    isPost = true;
                }
            }

            return isPre && isPost;
        }

        /// <summary>
        /// Collects the Pre and Post members in child order. Returns null when there are no
        /// children, and an empty list when nothing matches.
        /// </summary>
        private static List<IMember> GetOpcUaSections(this IMember m)
        {
            var children = m?.Children;
            if (children == null)
                return null;

            List<IMember> methodparts = new List<IMember>();
            foreach (var member in children)
            {
                string typeName = member.TypeData.GetTypeNameWithoutConstants(false);
                if (typeName.Equals(s_OPC_UA_ServerMethodPre))
                {
                    methodparts.Add(member);
                }

                if (typeName.Equals(s_OPC_UA_ServerMethodPost))
                {
                    methodparts.Add(member);
                }
            }

            return methodparts;
        }
    }
}
