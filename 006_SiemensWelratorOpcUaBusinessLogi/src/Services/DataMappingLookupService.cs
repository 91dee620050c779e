/*
 * Turns a local-data name into the addressing values of a data-mapping entry: a RID, a LID path, a
 * CRC, an AID, a parent type-data RID and an array-element flag. Each public call first resolves
 * the name to a structure item through the parser service, scoped by the core object's ID, then
 * hands that item to a matching private resolver. If the lookup leaves the item null, the
 * resolvers return zeros, an empty path or defaults. GenerateEntry fills every value at once and
 * keeps a per-array cache of RID, CRC and parent type-data RID, so later elements of the same
 * array reuse them while their LID path, AID and element flag are recomputed.
 */
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.DomainServices.StructureProvider.TypeSystem;
using Siemens.Automation.DomainServices.Utilities;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.Lang.BlockLogic.DOL.Online.Plus.RidService;
using Siemens.Welrator.Lang.BlockLogic.NGA.TargetInfo;
using Siemens.Welrator.Lang.BlockLogic.NGA.TargetInfoCache;
using Siemens.Welrator.OpcUa.Base.Parser;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.BlockLogic.BCA.Blocks;
using Siemens.Welrator.PlcLanguages.BlockLogic.NGA.TargetInfo;
using Siemens.Welrator.PlcLanguages.FwData;
using Siemens.Welrator.PlcLanguages.Online.RidService;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface.Engineering;
using System.Collections.Generic;
using System.Linq;
using BlockClass = Siemens.Welrator.PlcLanguages.BlockLogic.BlockClass;
using IBlockLookupLegacy = Siemens.Welrator.PlcLanguages.BlockLogic.IBlockLookupLegacy;
using IBlockService = Siemens.Welrator.PlcLanguages.BlockLogic.IBlockService;
using IBLTag = Siemens.Automation.DomainServices.IBLTag;
using IGlobalRidService = Siemens.Welrator.PlcLanguages.Online.RidService.IGlobalRidService;
using IMemberBase = Siemens.Welrator.PlcLanguages.Public.BlockInterface.IMemberBase;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    #region DataMappingLookupService class 
    /// <summary>
    /// Helper class for looking up DataMapping data
    /// </summary> 
    class DataMappingLookupService : IDataMappingLookupService
    {
        #region Private fields 

        /// <summary>
        /// Scopes every structure-item lookup by its ID, and is used to find UDT blocks by name
        /// when resolving parent type-data RIDs.
        /// </summary>
        private ICoreObject m_CoreObject;
        private IStructureItemParserService m_StructuredItemService;
        private IFeatureSetProvider m_FeatureSetProvider;
        /// <summary>
        /// Built once from the feature set provider and used for block RIDs, data-block substitute
        /// RIDs and configured type RIDs.
        /// </summary>
        private IRidService m_RidService;

        /// <summary>
        /// GetAidInternal returns this value for items whose member has a data block, and c_AID_CA
        /// (the next constant) for every other item, including a null item.
        /// </summary>
        private const uint c_AID_DB = 0x09F6;
        private const uint c_AID_CA = 0x0E98;

        /// <summary>
        /// The first two characters of a tag's logical address are matched against these prefixes
        /// in GetParentTypeDataRidInternal. "%Q" and "%A" both select the output area, and "%C" and
        /// "%Z" both select the counter area.
        /// </summary>
        private const string c_InputArea = "%I";
        private const string c_OutputArea_Q = "%Q";
        private const string c_OutputArea_A = "%A";
        private const string c_FlagArea = "%M";
        private const string c_TimerArea = "%T";
        private const string c_CounterArea_C = "%C";
        private const string c_CounterArea_Z = "%Z";

        /// <summary>
        /// These are the parent type-data RIDs returned for tags found by memory-area prefix. They
        /// are used only when no member- or UDT-based RID applies.
        /// </summary>
        private const uint c_InputAreaRid = 0x90010000;
        private const uint c_OutputAreaRid = 0x90020000;
        private const uint c_FlagAreaRid = 0x90030000;
        private const uint c_TimerAreaRid = 0x90050000;
        private const uint c_CounterAreaRid = 0x90060000;

        /// <summary>
        /// Maps an array's name path, with its last subscript removed, to the RID, CRC and parent
        /// type-data RID computed for its first element. The cache lives as long as this service
        /// and is never cleared.
        /// </summary>
        private Dictionary<string, CachedArrayEntry> m_CachedItems;
        #endregion

        #region internal properties

        public ITypesafeAddressCRCProvider Provider { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Lookup service initialization 
        /// </summary> 
        internal DataMappingLookupService(ICoreObject coreObject, IStructureItemParserService service)
        {
            // The feature set provider has to be fetched before the RID service is created,
            // because the factory builds the service from it. If the provider is null, that null
            // value is passed straight to the factory.
            m_CoreObject = coreObject;
            m_StructuredItemService = service;
            RidServiceFactory factory = new RidServiceFactory();
            m_FeatureSetProvider = GetFeatureSetProvider(coreObject);
            m_RidService = factory.GetRidService(m_FeatureSetProvider);
            m_CachedItems = new Dictionary<string, CachedArrayEntry>();
        }

        #endregion

        #region public methods

        /// <summary>
        /// Returns the LIDs from the outermost addressable ancestor down to the item. It returns an
        /// empty array when the name does not resolve.
        /// </summary>
        public uint[] GetLidPath(string localData)
        {
            IStructureItem item = null;
            m_StructuredItemService.TryFindStructuredItemByService(
                m_CoreObject.Id.ToString(), localData, ref item);

            return GetLidPathInternal(item);
        }

        /// <summary>
        /// Returns the type-safe CRC for a data item, or 0 when the name does not resolve or the
        /// item has no valid type-safe address.
        /// </summary>
        public uint GetCrc(string localData)
        {
            IStructureItem item = null;
            m_StructuredItemService.TryFindStructuredItemByService(
                m_CoreObject.Id.ToString(), localData, ref item);

            return GetCrcInternal(item);
        }

        /// <summary>
        /// Always takes the data path rather than the method path, so the result is the address RID
        /// and never a block RID.
        /// </summary>
        public uint GetRid(string localData)
        {
            IStructureItem item = null;
            m_StructuredItemService.TryFindStructuredItemByService(
                m_CoreObject.Id.ToString(), localData, ref item);

            return GetRidInternal(item);
        }

        /// <summary>
        /// An unresolved name yields c_AID_CA, because the null item fails the data-block test.
        /// </summary>
        public uint GetAid(string localData)
        {
            IStructureItem item = null;
            m_StructuredItemService.TryFindStructuredItemByService(
                m_CoreObject.Id.ToString(), localData, ref item);

            return GetAidInternal(item);
        }

        public uint GetParentTypeDataRid(string localData)
        {
            IStructureItem item = null;
            m_StructuredItemService.TryFindStructuredItemByService(
                m_CoreObject.Id.ToString(), localData, ref item);

            return GetParentTypeDataRidInternal(item);
        }

        public bool GetIsArrayElement(string localData)
        {
            IStructureItem item = null;
            m_StructuredItemService.TryFindStructuredItemByService(
                m_CoreObject.Id.ToString(), localData, ref item);


            return GetIsArrayElementInternal(item);
        }

        /// <summary>
        /// Builds one entry for the given index. When the extension is null, the entry keeps only
        /// its index and extension, and no lookup happens. For methods the ".Method" suffix is
        /// stripped first, so the values describe the owning block instead.
        /// </summary>
        public IDataMappingEntry GenerateEntry(int index, IWelratorExtensionInformation localDataExtension, bool isMethod)
        {
            IDataMappingEntry entry = new DataMappingEntry(index, localDataExtension);

            if (localDataExtension == null)
            {
                return entry;
            }

            string parseName = isMethod ? GetMethodPath(localDataExtension.ExtensionData) : localDataExtension.ExtensionData;

            IStructureItem item = null;
            m_StructuredItemService.TryFindStructuredItemByService(
                m_CoreObject.Id.ToString(), parseName, ref item);

            // For array items, RID, CRC and parent type-data RID are taken from the cache when the
            // array was seen before. The other three values depend on the concrete element and are
            // always recomputed.
            if (ItemIsCacheable(item))
            {
                if (ItemIsCached(item))
                {
                    CachedArrayEntry cachedEntry = GetCachedEntry(item);
                    entry.Rid = cachedEntry.Rid;
                    entry.Lids = GetLidPathInternal(item, isMethod);
                    entry.Crc = cachedEntry.Crc;
                    entry.Aid = GetAidInternal(item, isMethod);
                    entry.ParentTypeDataRid = cachedEntry.ParentTypeDataRid;
                    entry.IsArrayElement = GetIsArrayElementInternal(item, isMethod);
                }
                else
                {
                    entry.Rid = GetRidInternal(item, isMethod);
                    entry.Lids = GetLidPathInternal(item, isMethod);
                    entry.Crc = GetCrcInternal(item, isMethod);
                    entry.Aid = GetAidInternal(item, isMethod);
                    entry.ParentTypeDataRid = GetParentTypeDataRidInternal(item, isMethod);
                    entry.IsArrayElement = GetIsArrayElementInternal(item, isMethod);
                    // Storing only after all six values are filled means the first element of each
                    // array sets the shared values for every later element.
                    CacheEntry(entry, item);
                }
                return entry;
            }
            // Items outside any array are never cached, so each call recomputes everything.
            entry.Rid = GetRidInternal(item, isMethod);
            entry.Lids = GetLidPathInternal(item, isMethod);
            entry.Crc = GetCrcInternal(item, isMethod);
            entry.Aid = GetAidInternal(item, isMethod);
            entry.ParentTypeDataRid = GetParentTypeDataRidInternal(item, isMethod);
            entry.IsArrayElement = GetIsArrayElementInternal(item, isMethod);
            return entry;

        }

        /// <summary>
        /// An item is cacheable when it is an array or array element, judged by its member, or when
        /// it is a tag whose own type or parent's type is an array. A null item is never cacheable,
        /// which keeps GetCacheKey from being reached with null.
        /// </summary>
        private bool ItemIsCacheable(IStructureItem item)
        {
            IMember member = item?.GetMember();
            if (member != null && member.IsArray() || member != null && member.IsArrayElement())
            { return true; }
            if (item?.DataType?.IsArray == true || item?.Parent?.DataType?.IsArray == true)
            {
                return true;
            }
            return false;
        }

        private bool ItemIsCached(IStructureItem item)
        {
            return m_CachedItems.ContainsKey(GetCacheKey(item));
        }

        private CachedArrayEntry GetCachedEntry(IStructureItem item)
        {
            return m_CachedItems[GetCacheKey(item)];
        }

        private void CacheEntry(IDataMappingEntry entry, IStructureItem item)
        {
            var key = GetCacheKey(item);
            if (!m_CachedItems.ContainsKey(key))
            {
                // Only the three values shared across elements are stored. Lids, Aid and
                // IsArrayElement differ per element and are left out.
                m_CachedItems.Add(GetCacheKey(item), new CachedArrayEntry
                {
                    Crc = entry.Crc,
                    ParentTypeDataRid = entry.ParentTypeDataRid,
                    Rid = entry.Rid
                });
            }
        }

        /// <summary>
        /// Elements of the same array share a key. For example, a name path ending in "Arr[3]" and
        /// one ending in "Arr[5]" both become the same path ending in "Arr".
        /// </summary>
        private string GetCacheKey(IStructureItem item)
        {
            return GetArrayName(item.GetQuotedNamePath());
        }

        #endregion

        #region private methods

        /// <summary>
        /// Collects the path into a list through recursion, then copies it to an array. The
        /// isMethod flag does not change the result.
        /// </summary>
        private uint[] GetLidPathInternal(IStructureItem item, bool isMethod = false)
        {
            var lidPath = new List<uint>();
            BuildLidPathInternal(item, ref lidPath);

            return lidPath.ToArray();
        }
        /// <summary>
        /// Recursion climbs only while the parent has a valid type-safe address, and ancestors are
        /// appended before the item, so the path runs outermost first. Each level contributes only
        /// the last LID of its own path. For example, a parent ending in 5 and a struct array
        /// element ending in 7 give [5, 7, 1].
        /// </summary>
        private void BuildLidPathInternal(IStructureItem item, ref List<uint> lidPath)
        {
            if (item == null)
            {
                return;
            }
            if (item.Parent?.AbsoluteAddress?.IsValidTypeSafeAddress == true)
            {
                BuildLidPathInternal(item.Parent, ref lidPath);
            }

            // This reads AbsoluteAddress without a null check, unlike the parent test above.
            if (item.AbsoluteAddress.IsValidTypeSafeAddress)
            {
                lidPath.Add(item.AbsoluteAddress.TypeSafeAddress.LidPath.Last());
            }

            var member = item.GetMember();
            if (member != null)
            {
                // A struct that is also an array element gets an extra LID of 1 after its own LID.
                if (member.IsStruct() && member.IsArrayElement())
                {
                    lidPath.Add(1);
                }
            }
            else
            {
                // Items without a member are treated as tags. A structured tag whose parent is an
                // array gets the same trailing 1 as a struct array element.
                var ibltag = item as IBLTag;
                var parentItem = item.Parent;
                if (ibltag != null && parentItem != null)
                {
                    if (ibltag.IsStructured && parentItem.DataType.IsArray)
                    {
                        lidPath.Add(1);
                    }
                }
            }
        }

        private uint GetCrcInternal(IStructureItem item, bool isMethod = false)
        {
            if (item == null)
            {
                return 0;
            }

            // Method entries carry no CRC.
            if (isMethod)
            {
                return 0;
            }

            uint crc = 0;
            var typesafeItem = item as IAddressTypeSafe;
            if (typesafeItem != null && item.AbsoluteAddress.IsValidTypeSafeAddress)
            {
                crc = typesafeItem.CRC;
            }
            return crc;
        }

        private uint GetRidInternal(IStructureItem item, bool isMethod = false)
        {
            if (item == null)
            {
                return 0;
            }

            // For methods, the RID is the block RID of the item's core object, looked up through
            // the RID service. It is 0 when the item has no core object.
            if (isMethod)
            {
                uint blockRid = 0;
                var coreObject = item.GetCoreObject();
                if (coreObject != null)
                {
                    blockRid = (uint)(m_RidService?.GetBlockRid(coreObject));
                }
                return blockRid;
            }

            var absoluteAddress = item.AbsoluteAddress;
            if (absoluteAddress != null && absoluteAddress.IsValidTypeSafeAddress)
            {
                return absoluteAddress.TypeSafeAddress.Rid;
            }

            return 0;
        }

        private uint GetAidInternal(IStructureItem item, bool isMethod = false)
        {
            if (item?.GetMember()?.HasDataBlock() != true)
            {
                return c_AID_CA;
            }
            return c_AID_DB;
        }

        /// <summary>
        /// The checks run in a fixed order, and the first match wins. Member items check the parent
        /// member's type data, then the grandparent struct, then the root's data block. Tags check
        /// the nearest structured parent's UDT. Finally, memory areas are matched by address
        /// prefix, and anything unmatched gives 0.
        /// </summary>
        private uint GetParentTypeDataRidInternal(IStructureItem item, bool isMethod = false)
        {
            if (item == null)
            {
                return 0;
            }
            var root = item.Root;
            var member = item.GetMember();
            var parentTypeData = member?.Parent?.Parent;
            var parent = item.Parent?.Parent;
            if (member != null)
            {
                var firstAncestor = item.Parent?.GetMember();

                // A member that is not an array element takes the RID of its direct parent
                // member's type data. If that is missing, it falls through to the root data-block
                // checks.
                if (member != null && !member.IsArrayElement())
                {
                    var firstAncestorTypeData = firstAncestor?.TypeData;
                    var firstAncestorRid = firstAncestorTypeData?.RId;

                    if (firstAncestorRid != null)
                    {
                        return (uint)firstAncestorRid;
                    }
                }
                else if (parentTypeData != null && parent != null && !parent.Equals(root))
                {
                    var isStruct = item.Parent?.Parent?.DataType?.IsStruct;
                    if (isStruct == true)
                    {
                        return (uint)parentTypeData.TypeData.RId;
                    }
                }

                var treeItem = root?.GetCoreObject();
                if (treeItem != null)
                {
                    // Instance data blocks and data blocks of a type get a substitute RID built
                    // from the block and its substitute object. A plain data block gets its
                    // configured type RID.
                    if (treeItem.IsInstanceDb() || treeItem.IsDbOfType())
                    {
                        var srcObject = m_RidService.GetDbSubstituteObject(treeItem);

                        return (uint)m_RidService.CreateDbSubstituteRid(treeItem, srcObject);
                    }
                    if (treeItem.IsDatablock())
                    {
                        return (uint)m_RidService?.GetConfiguredTypeRid(root.GetCoreObject());
                    }
                }
            }

            var itemTag = item as IBLTag;
            var parentTag = itemTag?.Parent;
            var parentItem = item.Parent;
            if (itemTag != null && parentItem != null && parentTag != null)
            {
                // When the parent is an array, both the tag and the item step up one level, so the
                // array's own container is treated as the parent.
                if (parentItem.DataType.IsArray)
                {
                    parentTag = parentTag.Parent;
                    parentItem = parentItem.Parent;
                }
                if (parentTag != null && parentItem != null && parentTag.IsStructured)
                {
                    string udtName = parentTag.DataTypeName?.Replace("\"", "");
                    // A plain "Struct" has no UDT name of its own, so the name is taken from the
                    // closest enclosing UDT instead.
                    if (udtName == "Struct")
                    {
                        udtName = GetUdtFromPlainStruct(parentTag, parentItem);
                    }
                    var udt = m_CoreObject.GetCommonService<IBlockService>()
                        .FindBlockByName(m_CoreObject, BlockClass.BC_UDT, udtName);
                    var udtMemberStructuralView = udt?.GetMemberStructuralView();
                    if (udtMemberStructuralView?.Children != null)
                    {
                        // Searches the UDT's top-level plain-struct members. An array of structs
                        // matches by array name and returns its element type's RID, while a direct
                        // match by name returns the struct's own RID. If nothing matches, the
                        // UDT's configured type RID is returned.
                        foreach (var child in udtMemberStructuralView.Children)
                        {
                            if (child.TypeData.IsPlainStruct())
                            {
                                if (parentItem.Parent?.DataType.IsArray == true
                                && child.Name == GetArrayName(parentItem.Name) && child.TypeData.ElementType != null)
                                {
                                    return (uint)child.TypeData.ElementType.RId;
                                }
                                else if (child.Name == parentItem.Name)
                                {
                                    return (uint)child.TypeData.RId;
                                }
                            }
                        }
                    }
                    return (uint)m_RidService.GetConfiguredTypeRid(udt);
                }
            }

            // The logical address comes from the item's core object first, with the root tag's
            // address as a fallback. Both must be at least two characters long so the area prefix
            // can be cut. For example, "%Q0.1" gives "%Q" and so the output-area RID.
            string logicalAddress = item.GetCoreObject()?.GetAttributes<ITagAddress>()?.LogicalAddress;

            if (logicalAddress == null || logicalAddress.Length < 2)
            {
                logicalAddress = (root as IBLTag)?.LogicalAddress;
                if (logicalAddress == null || logicalAddress.Length < 2)
                {
                    return 0;
                }
            }
            var cnaAreaIdentifier = logicalAddress.Substring(0, 2);

            switch (cnaAreaIdentifier)
            {
                case c_InputArea:             // Inputs
                    return c_InputAreaRid;

                case c_OutputArea_Q:          // Outputs
                case c_OutputArea_A:
                    return c_OutputAreaRid;

                case c_FlagArea:              // Flags
                    return c_FlagAreaRid;

                case c_TimerArea:             // Timer
                    return c_TimerAreaRid;

                case c_CounterArea_C:         // Counter
                case c_CounterArea_Z:
                    return c_CounterAreaRid;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Climbs the tag and item trees together until it reaches an ancestor that is structured,
        /// is not a plain "Struct", and is not an item of an array, then returns that ancestor's
        /// unquoted type name. It returns "" when it runs out of ancestors before that.
        /// </summary>
        private string GetUdtFromPlainStruct(IBLTag parentTag, IStructureItem parentItem)
        {
            var udtName = "";
            var grandParentTag = parentTag.Parent;
            var grandParentItem = parentItem.Parent;
            if (grandParentTag != null && grandParentItem != null)
            {
                udtName = grandParentTag.DataTypeName?.Replace("\"", "");
                if (grandParentItem.DataType.IsArray || !grandParentTag.IsStructured || udtName == "Struct")
                {
                    udtName = GetUdtFromPlainStruct(grandParentTag, grandParentItem);
                }
            }
            return udtName;
        }

        /// <summary>
        /// Removes only the last subscript and keeps any earlier ones. For example, "A[1][2]"
        /// splits at '[' into "A", "1]" and "2]". The loop rebuilds "A[1][", and trimming '[' gives
        /// "A[1]". Names with no '[' or no closing ']' at the end are returned unchanged.
        /// </summary>
        private string GetArrayName(string arrayName)
        {
            if (string.IsNullOrEmpty(arrayName))
            {
                return arrayName;
            }

            int arrayDimensions = arrayName.Count(x => x == '[');

            if (arrayDimensions == 0)
            {
                return arrayName;
            }

            if (!arrayName.EndsWith("]"))
            {
                return arrayName;
            }


            var parts = arrayName.Split(new char[] { '[' });
            var output = "";

            for (int i = 0; i < arrayDimensions; i++)
            {
                output = output + parts[i] + "[";
            }

            // Trim removes '[' from both ends, so a name that begins with '[' also loses that
            // character.
            return output.Trim(new char[] { '[' });
        }

        /// <summary>
        /// Only elementary values inside arrays count. Struct elements and method entries return
        /// false. Member items are judged by their type data, and tags by their own and their
        /// parent's data types.
        /// </summary>
        private bool GetIsArrayElementInternal(IStructureItem item, bool isMethod = false)
        {
            if (isMethod)
            {
                return false;
            }
            var member = item?.GetMember();
            if (member?.TypeData != null)
            {
                return member.TypeData.IsElementary()
                    && member.IsArrayElement();
            }
            else
            {
                var parent = item?.Parent;
                if (parent != null)
                {
                    if (item.DataType.IsElementary && parent.DataType.IsArray)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Loads the target-info cache through the core object's working context and returns the
        /// feature set provider of its target-info container. A null anywhere along that chain
        /// yields null.
        /// </summary>
        private IFeatureSetProvider GetFeatureSetProvider(ICoreObject coreObject)
        {
            var cacheService = coreObject?.GetWorkingContext()?.DlcManager?.Load(ITargetInfoCache.SERVICENAME) as ITargetInfoCache;
            ITargetInfoContainer targetInfo = cacheService?.GetTargetInfoContainer(coreObject);
            return targetInfo?.FeatureSetProvider;
        }

        /// <summary>
        /// Parse IStructureItem name to return path to the parent object that represents method.
        /// e.g. for "ControlBlock.Method" will return "ControlBlock"
        /// </summary>
        private string GetMethodPath(string localData)
        {
            string parseName;
            // Removes the 7-character ".Method" or the 9-character quoted form "\".Method\"", so
            // "ControlBlock.Method" becomes "ControlBlock". Other names pass unchanged.
            if (localData.EndsWith(".Method"))
            {
                parseName = localData.Substring(0, localData.Length - 7);
            }
            else if (localData.EndsWith("\".Method\""))
            {
                parseName = localData.Substring(0, localData.Length - 9);
            }
            else
            {
                parseName = localData;
            }

            return parseName;
        }

        #endregion

        /// <summary>
        /// Holds the three values that GenerateEntry shares across every element of one array.
        /// </summary>
        private class CachedArrayEntry
        {
            public uint Crc { get; set; }

            public uint ParentTypeDataRid { get; set; }

            public uint Rid { get; set; }
        }
    }
    #endregion
}
