/*
 * Gives ICoreObject extension methods that sort project objects into folder, table, tag and block
 * kinds and read their block data for the node and grid services. Sorting works by comparing
 * strings against the constants below and CoreObjectTypes: the runtime type's full name, the
 * Subtype in ICoreAttributes, the object type name, or the value from GetSubType. Block properties
 * come from attribute sets and the expando data set. Many readers fall back to UNDEF, -1, an empty
 * string, null or false when data is missing or a lookup throws. Services are found through the
 * object's working context by DLC id, and the transaction helpers run an action through the
 * command processor after a read-only check.
 */
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Automation.DomainServices.Interfaces.Xml.Ddt;
using Siemens.Welrator.PLInterface;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.Transactions;
using Siemens.Automation.CommonServices.Undo;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices;
using Siemens.Automation.DomainServices.FolderService;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.ObjectFrame.CoreObjectModel;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.ObjectFrame.Extensions.BusinessLogic;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Basics.ImplicitlyInstantiable;
using Siemens.Welrator.HwConfiguration.Basics.Basics.ImplicitlyInstantiable.Entities;
using Siemens.Welrator.HwConfiguration.Basics.Basics.ImplicitlyInstantiable.Types;
using Siemens.Welrator.Lang.Model;
using Siemens.Welrator.Lang.Model.Blocks;
using Siemens.Welrator.Lang.Model.General.UDT;
using Siemens.Welrator.Lang.Model.Idents;
using Siemens.Welrator.Lang.Model.UDT;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.LanguageBlocksHardwareConfiguration.HardwareConfigurationBridge;
using Siemens.Welrator.PlcLanguages.PLInterface;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface.Basics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    /// <summary>
    /// Holds no state besides string constants, so every member depends only on the object passed
    /// in and the services reached from it.
    /// </summary>
    internal static class ICoreObjectExtension
    {
        #region Fields
        /// <summary>
        /// Compared against the CLR full name of the object's runtime type by GetFullName, not
        /// against a subtype attribute.
        /// </summary>
        private const string s_TechnologyObject = "PE.Siemens.Welrator.Lang.Model.Blocks.TechnologicalDataBlockDataImplementation";
        /// <summary>
        /// Used by IsDatablock in the same way as s_TechnologyObject: an exact match on the runtime
        /// type's full name.
        /// </summary>
        private const string s_DataBlock = "PE.Siemens.Welrator.Lang.Model.Blocks.DataBlockDataImplementation";
        /// <summary>
        /// The constants from here on are matched against ICoreAttributes.Subtype or GetSubType
        /// with string.Equals, which is ordinal and case-sensitive, so spelling must match exactly.
        /// </summary>
        private const string s_ProgramBlocksFolder = "ProgramBlocksFolder";
        private const string s_ProgramBlocksSubFolder = "ProgramBlocksFolder.Subfolder";
        private const string s_TechnologyParamFolder = "TechnologicalParamFolder";
        private const string s_ControllerTagsFolder = "ControllerTagsFolder";
        /// <summary>
        /// Unlike the others, this one is matched against GetObjectType().Name in IsController.
        /// </summary>
        private const string s_S7Controller = "S7ControllerTargetData";
        private const string s_ProgramUnit = "ProgramUnit";
        private const string s_ProgramUnitsFolder = "ProgramUnitsFolder";
        #endregion

        /// <summary>
        /// Checks run in this order and the first match wins, so an object that passes IsTagTable
        /// is reported as TagTable before IsDefaultTagTable is asked. Anything that matches none of
        /// the checks falls back to NotSpecified.
        /// </summary>
        public static WelratorInterfaceNodeTypes GetWelratorNodeType(this ICoreObject o)
        {
            if (o.IsProgramBlockFolder())
                return WelratorInterfaceNodeTypes.ProgramBlockFolder;

            if (o.IsProgramUnitFolder())
                return WelratorInterfaceNodeTypes.SoftwareUnitsFolder;

            if (o.IsTagFolder())
                return WelratorInterfaceNodeTypes.TagFolder;

            if (o.IsTagTable())
                return WelratorInterfaceNodeTypes.TagTable;

            if (o.IsDefaultTagTable())
                return WelratorInterfaceNodeTypes.DefaultTagTable;

            if (o.IsTechnologyObjectFolder())
                return WelratorInterfaceNodeTypes.TechnologyObjectFolder;

            return WelratorInterfaceNodeTypes.NotSpecified;
        }
        
        /// <summary>
        /// Matches the row by the object's Id as a string, within the node type the caller gives.
        /// </summary>
        public static IBrowsableRow FindCorrespondingRow(this ICoreObject o, IServiceProvider service, WelratorInterfaceNodeTypes welratorNodeType)
        {  
            return SimaticElementsNodeService.FindCorrespondingRowFromCoreObject(welratorNodeType, service, o.Id.ToString());
        }

        /// <summary>
        /// Same lookup, with ProgramBlockFolder always used as the node type.
        /// </summary>
        public static IBrowsableRow FindCorrespondingRow(this ICoreObject o, IServiceProvider service)
        {
            return SimaticElementsNodeService.FindCorrespondingRowFromCoreObject(WelratorInterfaceNodeTypes.ProgramBlockFolder, service, o.Id.ToString());
        }

        public static uint[] LidPath(this ICoreObject o)
        {
            return null;
        }

        public static IMember GetMember(this ICoreObject o)
        {
            return o.GetService<IMember>();
        }

        public static IStructureItem GetStructureItem(this ICoreObject o)
        {
            return o.GetService<IStructureItem>();
        }

        public static IMemberStructuralView GetMemberStructuralView(this ICoreObject o)
        {
            // Goes through GetBlockInterfaceService rather than GetService, unlike GetMember and
            // GetStructureItem.
            return o.GetBlockInterfaceService<IMemberStructuralView>();
        }

        public static string DataBlockTypeAsString(this ICoreObject o)
        {
            // Example: a shared DB gives SHARED_DB, which maps to "SharedDB"; an object with no
            // data block attribute set gives UNDEF and so "Undef".
            return o.DatablockType().GetDataBlockTypeString();
        }

        public static string BlockTypeAsString(this ICoreObject o)
        {
            // Example: an FB gives "FB". Values the switch does not list come back as "Undef"
            // through its default branch.
            return o.BlockType().GetBlockTypeString();
        }

        public static BlockType BlockType(this ICoreObject o)
        {
            // There is no try block here, so any exception from the attribute lookup reaches the
            // caller.
            return o.GetAttributeSet<IGeneralBlockSourceData>().BlockType;
        }

        public static string DataBlockOfTypeAsString(this ICoreObject o)
        {
            // Reads OfType from the data block source data, so the result describes the block this
            // DB is typed on, not the DB itself.
            return o.DataBlockOfType().GetBlockTypeString();
        }

        public static bool IsDbOfType(this ICoreObject o)
        {
            // DatablockType() never throws, so these three checks only compare enum values and
            // return false for objects without data block data.
            return o.DatablockType() == Siemens.Welrator.Lang.Model.Blocks.DatablockType.AUTHOR_DB_OF_TYPE;
        }

        public static bool IsSharedDb(this ICoreObject o)
        {
            return o.DatablockType() == Siemens.Welrator.Lang.Model.Blocks.DatablockType.SHARED_DB;
        }

        public static bool IsArrayDb(this ICoreObject o)
        {
            return (o.DatablockType() == Siemens.Welrator.Lang.Model.Blocks.DatablockType.ARRAY_DB);
        }

        public static bool IsInstanceDb(this ICoreObject o)
        {
            try
            {
                // True for the five instance-DB kinds listed in the private IsInstanceDb below,
                // except when the runtime type is the technology object type. Any exception gives
                // false.
                return o.DatablockType().IsInstanceDb() && !o.IsTechnologyObject();
            }
            catch (Exception) { }

            return false;
        }

        public static IGenericAttributeSet GetIECPLExpandoData(this ICoreObject block)
        {
            // Rejects a null block here, but the overload below catches that exception and returns
            // null instead.
            if (block == null)
                throw new ArgumentNullException("block");

            // The explicit cast throws if the attribute set is not an IGenericAttributeSet. It is
            // not guarded here, but the named-attribute overload catches it.
            return (IGenericAttributeSet)block.GetAttributeSet(typeof(IExpandoInformationData));
        }

        public static object GetIECPLExpandoData(this ICoreObject block, string attributeName)
        {
            try
            {
                // Returns null when the expando set is missing, when the attribute is absent, or
                // when any step throws. Callers such as IsTOHmiAccessable treat null as "not set".
                return block.GetIECPLExpandoData()?.GetAttribute(attributeName);
            }
            catch (Exception) { }

            return null;
        }

        public static DatablockType DatablockType(this ICoreObject o)
        {
            try
            {
                // The false argument is passed on to GetAttributeSet as given. A null result,
                // meaning the object has no data block source data, maps to UNDEF.
                var datablockSourceData =
                    o.GetAttributeSet<IGeneralDataBlockSourceData>(false);

                return datablockSourceData != null
                    ? datablockSourceData.Type
                    : Siemens.Welrator.Lang.Model.Blocks.DatablockType.UNDEF;
            }
            catch
            {
                // Any failure during the lookup also gives UNDEF, so callers never see an
                // exception from this method.
                return Siemens.Welrator.Lang.Model.Blocks.DatablockType.UNDEF;
            }
        }

        public static BlockType DataBlockOfType(this ICoreObject o)
        {
            try
            {
                // Follows the same fallback pattern as DatablockType: a missing set or an
                // exception gives BlockType.UNDEF.
                var dataBlockSourceData = o.GetAttributeSet<IGeneralDataBlockSourceData>(false);

                return dataBlockSourceData != null
                    ? dataBlockSourceData.OfType
                    : Siemens.Welrator.Lang.Model.Idents.BlockType.UNDEF;
            }
            catch
            {
                return Siemens.Welrator.Lang.Model.Idents.BlockType.UNDEF;
            }
        }

        public static string DataBlockNumberAsString(this ICoreObject o)
        {
            try
            {
                var blockSourceData = o.GetAttributeSet<IGeneralBlockSourceData>(false);

                // Example: block number 5 gives "5". A missing attribute set or an exception gives
                // an empty string, never null.
                return blockSourceData != null
                    ? blockSourceData.Number.ToString()
                    : String.Empty;
            }
            catch
            {
                return String.Empty;
            }
        }

        public static int DataBlockNumber(this ICoreObject o)
        {
            try
            {
                var blockSourceData = o.GetAttributeSet<IGeneralBlockSourceData>(false);

                // -1 marks "no number" both when the attribute set is missing and when the lookup
                // throws.
                return blockSourceData != null
                    ? blockSourceData.Number
                    : -1;
            }
            catch (Exception e)
            {

            }
            return -1;
        }

        public static bool IsTechnologyObject(this ICoreObject o)
        {
            // Matches on the runtime CLR type, so an object of the data block implementation type
            // is not a technology object here.
            string fullName = o.GetFullName();
            if (String.IsNullOrEmpty(fullName)) return false;

            if (fullName.Equals(s_TechnologyObject))
                return true;

            return false;
        }

        public static bool IsTagFolder(this ICoreObject o)
        {
            try
            {
                // A missing attribute set, an empty subtype or an exception all give false; only
                // an exact "ControllerTagsFolder" subtype gives true.
                var coreAttributes = o.GetAttributeSet<ICoreAttributes>();
                if (coreAttributes == null)
                    return false;
                
                var subtype = coreAttributes.Subtype;
                if (!String.IsNullOrEmpty(subtype))
                {
                    if (subtype.Equals(s_ControllerTagsFolder))
                        return true;
                }
            }
            catch (Exception e)
            {
                return false;
            }
            return false;
        }

        public static bool IsProgramBlockSubFolder(this ICoreObject o)
        {
            try
            {
                // Matches only the subfolder subtype; the top-level program blocks folder is
                // checked by IsProgramBlockFolder.
                var attributes = o.GetAttributeSet<ICoreAttributes>();
                if (attributes == null) return false;

                var subtype = attributes.Subtype;
                if (!String.IsNullOrEmpty(subtype))
                {
                    if (subtype.Equals(s_ProgramBlocksSubFolder))
                        return true;
                }
            }
            catch (Exception e)
            {
                return false;
            }
            return false;
        }

        public static bool IsController(this ICoreObject o)
        {
            try
            {
                // Compares the object type's name, so any exception in the lookup chain, such as a
                // null object type, ends in the catch and gives false.
                if (o.GetObjectType().Name.Equals(s_S7Controller))
                    return true;
            }
            catch (Exception e)
            {
                return false;
            }
            return false;
        }

        public static bool IsSoftwareUnitFolder(this ICoreObject o)
        {
            try
            {
                // Reads ICoreAttributes.Subtype. IsProgramUnitFolder further down reads GetSubType
                // and compares with a CoreObjectTypes constant instead, and GetWelratorNodeType
                // uses that one.
                var coreAttributes = o.GetAttributeSet<ICoreAttributes>();
                if (coreAttributes == null)
                    return false;

                string subtype = coreAttributes.Subtype;
                if (String.IsNullOrEmpty(subtype))
                    return false;
                
                if (subtype.Equals(s_ProgramUnitsFolder))
                    return true;
            }
            catch (Exception e)
            {
                return false;
            }
            return false;
        }

        public static bool IsSoftwareUnit(this ICoreObject o)
        {
            try
            {
                // Matches only the subtype; IsProgramUnit below also accepts a match on the name
                // or the object type name.
                var coreAttributes = o.GetAttributeSet<ICoreAttributes>();
                if (coreAttributes == null)
                    return false;
                
                string subtype = coreAttributes.Subtype;
                if (String.IsNullOrEmpty(subtype))
                    return false;

                if (subtype.Equals(s_ProgramUnit))
                    return true;
            }
            catch (Exception e)
            {
                return false;
            }
            return false;
        }

        public static bool IsProgramBlockFolder(this ICoreObject o)
        {
            try
            {
                // An exact "ProgramBlocksFolder" subtype is the only way to true;
                // GetWelratorNodeType checks this first.
                var coreAttributes = o.GetAttributeSet<ICoreAttributes>();
                if (coreAttributes == null)
                    return false;

                string subtype = coreAttributes.Subtype;
                if (!String.IsNullOrEmpty(subtype))
                {
                    if (subtype.Equals(s_ProgramBlocksFolder))
                        return true;
                }
            }
            catch (Exception e)
            {
                return false;
            }
            return false;
        }

        public static bool IsTechnologyObjectFolder(this ICoreObject o)
        {
            try
            {
                // Follows the same subtype pattern, with the "TechnologicalParamFolder" constant.
                var coreAttributes = o.GetAttributeSet<ICoreAttributes>();
                if (coreAttributes == null)
                    return false;

                string subtype = coreAttributes.Subtype;
                if (!String.IsNullOrEmpty(subtype))
                {
                    if (subtype.Equals(s_TechnologyParamFolder))
                        return true;
                }
            }
            catch (Exception e)
            {
                return false;
            }
            return false;
        }

        public static List<IStructureItem> GetStructureItems(this ICoreObject o)
        {
            try
            {
                // Always returns a list, never null. A missing structure item, null children, no
                // children or an exception each give a new empty list, so callers can enumerate
                // without checks.
                var structureItem = o.GetService<IStructureItem>();
                if (structureItem == null)
                {
                    return new List<IStructureItem>();
                }
                var items = structureItem.Children;
                if (items == null)
                {
                    return new List<IStructureItem>();
                }
                var list = items.ToList();
                if (list.Count == 0)
                {
                    return new List<IStructureItem>();
                }
                return list;
            }
            catch (Exception e)
            {
                return new List<IStructureItem>();
            }
        }

        public static List<ICoreObject> GetTagTables(this ICoreObject o)
        {
            try
            {
                // Keeps only children whose runtime type is the tag table implementation. Unlike
                // GetStructureItems, an exception here gives null rather than an empty list.
                var objectsOfController = o.GetLinkedObjects(FolderElementData.Children)
                     .OfType<ICoreObject>();
                List<ICoreObject> tagTables = new List<ICoreObject>();
                foreach (var item in objectsOfController)
                    if (item.IsTagTable())
                        tagTables.Add(item);
                return tagTables;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public static List<ICoreObject> GetTags(this ICoreObject o)
        {
            // Has no try block, so an exception while reading children reaches the caller. Only
            // children whose runtime type is the tag implementation are kept.
            var objectsOfController = o.GetLinkedObjects(FolderElementData.Children)
                .OfType<ICoreObject>();
            List<ICoreObject> tags = new List<ICoreObject>();
            foreach (var item in objectsOfController)
                if (item.IsTag())
                    tags.Add(item);

            return tags;
        }

        public static List<ICoreObject> GetTechnologieObjects(this ICoreObject o)
        {
            // Includes every child that has any non-empty subtype; the value of the subtype is not
            // compared.
            var objectsOfController = o.GetLinkedObjects(FolderElementData.Children)
                .OfType<ICoreObject>();
            List<ICoreObject> technologieObjects = new List<ICoreObject>();
            foreach (var item in objectsOfController)
            {
                var subType = item.GetSubType();
                if (!String.IsNullOrEmpty(subType))
                    technologieObjects.Add(item);
            }
            return technologieObjects;
        }

        public static List<ICoreObject> GetProgramBlocksSubFolderAndDataBlocks(this ICoreObject o)
        {
            // The result lists the subfolders first and then the data blocks, each in the order
            // the children link returns them. The subfolder list itself is extended and returned.
            var subfolder = o.GetProgramBlocksSubFolder();
            var dataBlocks = o.GetDataBlocks();
            
            subfolder.AddRange(dataBlocks);
            return subfolder;
        }

        public static List<ICoreObject> GetProgramBlocksSubFolder(this ICoreObject o)
        {
            // Reads the FolderElementData.Children link, as the other child readers here do,
            // except GetChildren.
            var objectsOfController = o.GetLinkedObjects(FolderElementData.Children)
                .OfType<ICoreObject>();
            List<ICoreObject> programBlockFolder = new List<ICoreObject>();
            foreach (var item in objectsOfController)
            {
                var subType = item.GetSubType();
                // Children without a subtype are skipped.
                if (!String.IsNullOrEmpty(subType) && subType.Equals(s_ProgramBlocksSubFolder))
                    programBlockFolder.Add(item);
            }
            return programBlockFolder;
        }

        public static List<ICoreObject> GetDataBlocks(this ICoreObject o)
        {
            try
            {
                var objectsOfController = o.GetLinkedObjects(FolderElementData.Children)
                    .OfType<ICoreObject>();
                List<ICoreObject> dataBlocks = new List<ICoreObject>();
                foreach (var item in objectsOfController)
                {
                    var subType = item.GetSubType();
                    // These two subtype strings are the same ones IsRelevantDatablockToShow
                    // accepts, so the two filters agree only while both lists are kept the same.
                    // An exception gives null.
                    if (!String.IsNullOrEmpty(subType) && (subType.Equals("DB") || subType.Equals("DB.TO.OpcUa.Data")))
                        dataBlocks.Add(item);
                }

                return dataBlocks;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public static bool IsRelevantDatablockToShow(this ICoreObject o)
        {
            // Does the single-object form of the filter in GetDataBlocks: only the subtypes "DB"
            // and "DB.TO.OpcUa.Data" count.
            var subType = o.GetSubType();
            if (String.IsNullOrEmpty(subType)) return false;

            if (subType.Equals("DB") || subType.Equals("DB.TO.OpcUa.Data"))
                return true;
            
            return false;
        }

        public static bool IsDatablock(this ICoreObject o)
        {
            // Uses the runtime type name, not the subtype, so it can disagree with
            // IsRelevantDatablockToShow for the same object.
            string fullName = o.GetFullName();

            if (String.IsNullOrEmpty(fullName)) return false;

            if (fullName.Equals(s_DataBlock))
                return true;

            return false;
        }

        public static string Value(this ICoreObject o, string configurationObjectId)
        {
            try
            {
                // Only constants have a value here. Every other object, an unresolved tag or an
                // exception gives an empty string.
                if (!o.IsTagConstant()) return String.Empty;
                // The id is used as the name to resolve through the structure item parser in
                // TagReference.
                var value = o.TagReference(configurationObjectId);
                return value == null
                    ? String.Empty
                    : value.Value;
            }
            catch (Exception e)
            {
                return String.Empty;
            }
        }

        public static bool IsTOHmiAccessable(this ICoreObject o)
        {
            // Only technology objects can pass. A missing VisibilityOnHmi attribute counts as
            // visible, a value that is not a bool counts as hidden, and otherwise the stored bool
            // decides.
            if (!o.IsTechnologyObject())
                return false;

            object attribute = o.GetIECPLExpandoData(BlockAttribute.VisibilityOnHmi.ToString());
            if (attribute == null)
                return true;

            if (!(attribute is Boolean))
                return false;

            return (bool)attribute;
        }

        public static bool IsDBHmiAccessible(this ICoreObject o)
        {
            // Folders are always accessible and are checked before the data block type test,
            // because a folder would otherwise fail IsDatablock and return false.
            if (o.IsProgramBlockFolder() || o.IsProgramBlockSubFolder())
                return true;

            if (!o.IsDatablock())
                return false;

            // Uses the same rule as for technology objects: missing means true, a value that is
            // not a bool means false.
            object attribute = o.GetIECPLExpandoData(BlockAttribute.VisibilityOnHmi.ToString());
            if (attribute == null)
                return true;

            if (!(attribute is Boolean))
                return false;

            return (bool)attribute;
        }

        public static bool IsDbWriteProtected(this ICoreObject o)
        {
            // The opposite default applies here: a missing WriteProtection attribute means not
            // protected, and so does a value that is not a bool.
            object attribute = o.GetIECPLExpandoData(BlockAttribute.WriteProtection.ToString());
            if (attribute == null)
                return false;

            if (!(attribute is Boolean))
                return false;

            return (bool)attribute;
        }

        public static bool IsHmiAccessible(this ICoreObject o)
        {
            // Data blocks defer to their expando attribute, while constants and tag tables are
            // always accessible. Any other object asks its structure item and is false when it has
            // none.
            if (o.IsDatablock())
                return o.IsDBHmiAccessible();
            else if (o.IsTagConstant())
                return true;
            else if (o.IsTagTable())
                return true;

            var structureItem = o.GetService<IStructureItem>();
            if (structureItem == null)
                return false;

            return structureItem.IsHmiAccessible();
        }

        public static bool IsHmiAccessible(this ICoreObject o, string configurationObjectId)
        {
            // True only when the tag resolves and its HmiVisible flag is set; an unresolved name
            // gives false.
            var tag = o.TagReference(configurationObjectId);
            return tag != null ? tag.HmiVisible : false;
        }

        public static IReadOnlyList<IStructureItem> GetTagsChildren(this ICoreObject o, string configurationObjectId)
        {
            var tag = o.TagReference(configurationObjectId);
            // Returns null when the tag does not resolve or has no structure item, not an empty
            // list.
            return tag?.GetService<IStructureItem>()?.Children;
        }

        public static bool HasDatablockBeenDeleted(this ICoreObject o)
        {
            // Reports the object's IsTRef flag directly; no deletion attribute from
            // ICoreAttributes is read.
            return o.IsTRef;
        }

        public static bool HasTagChildren(this ICoreObject o, string configurationObjectId)
        {
            var tag = o.TagReference(configurationObjectId);
            if (tag == null)
                return false;

            // A missing structure item or null children counts the same as zero children.
            var children = tag.GetService<IStructureItem>()?.Children;
            if (children == null)
                return false;

            return children.Count > 0;
        }

        public static IBLTag TagReference(this ICoreObject o, string configurationObjectId)
        {
            // The chain is working context, then the named service DLC, then IOpcUaService's
            // factory, then the parser service. A null at any link gives null without throwing,
            // and so does a failed lookup.
            var serviceFactory = o.GetServiceFactory();
            var parserService = serviceFactory?.GetService<IStructureItemParserService>();

            // configurationObjectId is passed as the name argument of TryFindTagReferenceByName,
            // with this object as the scope.
            if (parserService != null && parserService.TryFindTagReferenceByName(configurationObjectId, o, out IBLTag tag))
                return tag;

            return null;
        }

        public static IServiceFactory GetServiceFactory(this ICoreObject o)
        {
            // The DLC is loaded by its string id. A null DLC or a missing IOpcUaService gives a
            // null factory, which TagReference handles.
            var serviceDlc = o.GetDlc<IServiceProvider>("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc");
            var opcUaService = serviceDlc?.GetService<IOpcUaService>();

            return opcUaService?.ServiceFactory;
        }

        public static string GetFullName(this ICoreObject o)
        {
            // Returns the CLR type's full name of the object, which the type-based checks compare
            // against fixed strings.
            return o.GetType().FullName;
        }

        public static bool IsTag(this ICoreObject o)
        {
            string tagFullName = o.GetType().FullName;
            // The null check covers the case of a type with no FullName; otherwise only an exact
            // match gives true.
            if (tagFullName != null && tagFullName.Equals(CoreObjectTypes.TagDataImplementation))
                return true;

            return false;
        }

        public static bool IsTagTable(this ICoreObject o)
        {
            string tagFullName = o.GetType().FullName;
            if (tagFullName != null && tagFullName.Equals(CoreObjectTypes.TagTableDataImplementation))
                return true;

            return false;
        }

        public static ICoreObjectCollection GetChildren(this ICoreObject o)
        {
            // Reads the FolderData.Children link, while GetTags, GetTagTables and the block
            // readers use FolderElementData.Children.
            return o.GetLinkedObjects(FolderData.Children);
        }

        public static bool IsProgramUnit(this ICoreObject o)
        {
            var subType = o.GetSubType();
            // Three independent tests are joined with OR: the subtype, the object's name and the
            // object type name. Example: an object named after CoreObjectTypes.ProgramUnit counts
            // even if its subtype is empty.
            bool isSubTypeProgramUnit = !String.IsNullOrEmpty(subType) && subType.Equals(CoreObjectTypes.ProgramUnit);

            var name = o.GetName();
            bool isNameProgramUnit = !String.IsNullOrEmpty(name) && name.Equals(CoreObjectTypes.ProgramUnit);

            // All three values are read before the OR, so an exception from GetObjectType is not
            // avoided by an earlier match.
            var type = o.GetObjectType().Name;
            bool isTypeProgramUnit = !String.IsNullOrEmpty(type) && type.Equals(CoreObjectTypes.ProgramUnitType);

            return isSubTypeProgramUnit || isNameProgramUnit || isTypeProgramUnit;
        }

        public static bool IsProgramUnitFolder(this ICoreObject o)
        {
            var subType = o.GetSubType();
            // Uses GetSubType and the CoreObjectTypes constant, not the Subtype attribute that
            // IsSoftwareUnitFolder compares.
            return !String.IsNullOrEmpty(subType) && subType.Equals(CoreObjectTypes.ProgramUnitFolder);
        }
        public static bool IsDefaultTagTable(this ICoreObject o)
        {
            // Without the tag service loaded, no object counts as a default tag table.
            var tagService = o.GetTagService();
            if (tagService == null)
                return false;
            return tagService.IsDefaultTagTable(o);
        }

        public static bool IsSystemConstant(this ICoreObject o)
        {
            string tagFullName = o.GetType().FullName;
            // The check is by runtime type name, like IsTag and IsTagTable, with the constant tag
            // implementation name.
            if (tagFullName != null && tagFullName.Equals(CoreObjectTypes.WelratorConstantTagDataImplementation))
                return true;

            return false;
        }

        public static ITagService GetTagService(this ICoreObject o)
        {
            // Loaded from the working context by DLC id each time it is called.
            return o.GetDlc<ITagService>("Siemens.Automation.DomainServices.TagService");
        }

        /// <summary>
        /// Gets the target of the ICoreObject.
        /// </summary>
        /// <param name="o">The ICoreObject.</param>
        /// <returns>The target or null.</returns>
        public static ICoreObject GetTarget(ICoreObject o)
        {
            // GetAttributes already handles a null object, so a null argument gives a null target
            // rather than an exception.
            var attributes = GetAttributes<ICoreAttributes>(o);
            return attributes?.Target;
        }

        /// <summary>
        /// Gets a value indicating whether the ICoreObject is read-only.
        /// </summary>
        /// <param name="o">The ICoreObject.</param>
        /// <returns>True if object is read-only.</returns>
        public static bool IsReadOnlyEnabled(this ICoreObject o)
        {
            // Each of these flag readers returns false when the object or its ICoreAttributes set
            // is missing, so "unknown" reads as "not set".
            bool result = false;
            var attributes = GetAttributes<ICoreAttributes>(o);
            if (attributes != null)
            {
                result = attributes.IsReadOnly;
            }
            return result;
        }

        /// <summary>
        /// Gets a value indicating whether object is internal.
        /// </summary>
        /// <param name="o">The ICoreObject.</param>
        /// <returns>True if object is internal.</returns>
        public static bool IsInternal(this ICoreObject o)
        {
            bool result = false;
            var attributes = GetAttributes<ICoreAttributes>(o);
            if (attributes != null)
            {
                result = attributes.IsInternal;
            }
            return result;
        }

        /// <summary>
        /// Gets a value indicating whether the ICoreObject is being deleted.
        /// </summary>
        /// <param name="o">The ICoreObject.</param>
        /// <returns>True if IsDeleting is set.</returns>
        public static bool IsDeleting(this ICoreObject o)
        {
            bool result = false;
            var attributes = GetAttributes<ICoreAttributes>(o);
            if (attributes != null)
            {
                result = attributes.IsDeleting;
            }
            return result;
        }

        /// <summary>
        /// Gets a value indicating whether the ICoreObject is deleted or not.
        /// </summary>
        /// <param name="o">The ICoreObject.</param>
        /// <returns>True if object is deleted.</returns>
        public static bool IsDeleted(this ICoreObject o)
        {
            bool result = false;
            var attributes = GetAttributes<ICoreAttributes>(o);
            if (attributes != null)
            {
                result = attributes.IsDeleted;
            }
            return result;
        }

        /// <summary>
        /// Gets a value indicating whether the ICoreObject is undeletable or not.
        /// </summary>
        /// <param name="o">The ICoreObject.</param>
        /// <returns>True if object is undeletable.</returns>
        public static bool IsUndeletable(this ICoreObject o)
        {
            bool result = false;
            var attributes = GetAttributes<ICoreAttributes>(o);
            if (attributes != null)
            {
                result = attributes.IsUndeletable;
            }
            return result;
        }

        /// <summary>
        /// Indicates whether the ICoreObject is a constant.
        /// </summary>
        /// <param name="o">The ICoreObject.</param>
        /// <returns>True if ICoreObject is a constant.</returns>
        public static bool IsTagConstant(this ICoreObject o)
        {
            bool result = false;
            var attributes = GetAttributes<ICoreAttributes>(o);
            if (attributes != null)
            {
                result = attributes.IsConstant;
            }
            return result;
        }

        /// <summary>
        /// Gets the attribute set of type <typeparamref name="T"/> of the coreObject.
        /// </summary>
        /// <param name="o">the coreObject</param>
        /// <returns>null or the attribute set.</returns>
        public static T GetAttributes<T>(this ICoreObject o)
            where T : class
        {
            // Returns null when o is null, and also when the set returned is not a T, because of
            // the as cast.
            return o?.GetAttributeSet(typeof(T)) as T;
        }

        public static Siemens.Automation.ObjectFrame.BusinessLogic.IBusinessLogicObject GetBl(this ICoreObject coreObject, string serviceId)
        {
            // The cast throws InvalidCastException when the object does not implement
            // IBusinessLogicConnector.
            return ((IBusinessLogicConnector)coreObject).GetBusinessLogic(serviceId);
        }

        public static T GetBl<T>(this ICoreObject coreObject, string serviceId)
        {
            // Casting through object allows any T, but the cast throws if the business logic
            // object is not a T.
            return (T)(object)((IBusinessLogicConnector)coreObject).GetBusinessLogic(serviceId);
        }

        public static Siemens.Automation.ObjectFrame.BusinessLogic.IBusinessLogicObject Connect(this ICoreObject coreObject, int cookie, Siemens.Automation.ObjectFrame.BusinessLogic.IBusinessLogicObject bl)
        {
            ((IBusinessLogicConnector)coreObject).SetBusinessLogic(cookie, bl);
            // Returns the same object it was given so the caller can attach and use it in one
            // expression.
            return bl;
        }

        private static bool IsInstanceDb(this DatablockType blockType)
        {
            // Only these five instance kinds count. SHARED_DB, ARRAY_DB, AUTHOR_DB_OF_TYPE and
            // UNDEF all give false.
            switch (blockType)
            {
                case Siemens.Welrator.Lang.Model.Blocks.DatablockType.IDB_OF_CB:
                case Siemens.Welrator.Lang.Model.Blocks.DatablockType.IDB_OF_FB:
                case Siemens.Welrator.Lang.Model.Blocks.DatablockType.IDB_OF_FBT:
                case Siemens.Welrator.Lang.Model.Blocks.DatablockType.IDB_OF_SDT:
                case Siemens.Welrator.Lang.Model.Blocks.DatablockType.IDB_OF_SFB:
                    return true;
            }
            return false;
        }

        private static string GetDataBlockTypeString(this DatablockType blockType)
        {
            string blockTypeShortName = string.Empty;
            // There is no default branch, so a value not listed gives an empty string instead of
            // "Undef".
            switch (blockType)
            {
                case Siemens.Welrator.Lang.Model.Blocks.DatablockType.UNDEF:
                    blockTypeShortName = "Undef";
                    break;
                case Siemens.Welrator.Lang.Model.Blocks.DatablockType.SHARED_DB:
                    blockTypeShortName = "SharedDB";
                    break;
                case Siemens.Welrator.Lang.Model.Blocks.DatablockType.IDB_OF_FB:
                    blockTypeShortName = "IDBofFB";
                    break;
                case Siemens.Welrator.Lang.Model.Blocks.DatablockType.IDB_OF_SFB:
                    blockTypeShortName = "IDBofSFB";
                    break;
                case Siemens.Welrator.Lang.Model.Blocks.DatablockType.AUTHOR_DB_OF_TYPE:
                    blockTypeShortName = "DBofType";
                    break;
                case Siemens.Welrator.Lang.Model.Blocks.DatablockType.IDB_OF_CB:
                    blockTypeShortName = "IDBofCB";
                    break;
                case Siemens.Welrator.Lang.Model.Blocks.DatablockType.IDB_OF_FBT:
                    blockTypeShortName = "IDBofFBT";
                    break;
                case Siemens.Welrator.Lang.Model.Blocks.DatablockType.IDB_OF_SDT:
                    blockTypeShortName = "IDBofSDT";
                    break;
                case Siemens.Welrator.Lang.Model.Blocks.DatablockType.ARRAY_DB:
                    blockTypeShortName = "ArrayDB";
                    break;
            }
            return blockTypeShortName;

        }

        private static string GetBlockTypeString(this BlockType blockType)
        {
            string blockTypeShortName = String.Empty;

            // The default branch maps any unlisted value to "Undef", the same text as
            // BlockType.UNDEF. ENUM is the only mixed-case result.
            switch (blockType)
            {
                case Siemens.Welrator.Lang.Model.Idents.BlockType.CB:
                    blockTypeShortName = "CB";
                    break;
                case Siemens.Welrator.Lang.Model.Idents.BlockType.UNDEF:
                    blockTypeShortName = "Undef";
                    break;
                case Siemens.Welrator.Lang.Model.Idents.BlockType.UDT:
                    blockTypeShortName = "UDT";
                    break;
                case Siemens.Welrator.Lang.Model.Idents.BlockType.OB:
                    blockTypeShortName = "OB";
                    break;
                case Siemens.Welrator.Lang.Model.Idents.BlockType.DB:
                    blockTypeShortName = "DB";
                    break;
                case Siemens.Welrator.Lang.Model.Idents.BlockType.SDB:
                    blockTypeShortName = "SDB";
                    break;
                case Siemens.Welrator.Lang.Model.Idents.BlockType.FC:
                    blockTypeShortName = "FC";
                    break;
                case Siemens.Welrator.Lang.Model.Idents.BlockType.SFC:
                    blockTypeShortName = "SFC";
                    break;
                case Siemens.Welrator.Lang.Model.Idents.BlockType.FB:
                    blockTypeShortName = "FB";
                    break;
                case Siemens.Welrator.Lang.Model.Idents.BlockType.SFB:
                    blockTypeShortName = "SFB";
                    break;
                case Siemens.Welrator.Lang.Model.Idents.BlockType.FBT:
                    blockTypeShortName = "FBT";
                    break;
                case Siemens.Welrator.Lang.Model.Idents.BlockType.SDT:
                    blockTypeShortName = "SDT";
                    break;
                case Siemens.Welrator.Lang.Model.Idents.BlockType.ENUM:
                    blockTypeShortName = "Enum";
                    break;
                case Siemens.Welrator.Lang.Model.Idents.BlockType.MTH:
                    blockTypeShortName = "MTH";
                    break;
                default:
                    blockTypeShortName = "Undef";
                    break;
            }
            return blockTypeShortName;
        }

        private static bool IsReadOnly(ICoreObject coreObject)
        {
            // A null object or one without a target counts as writable, so the transaction helpers
            // go ahead.
            var target = coreObject?.GetTarget();
            if (target == null)
                return false;

            return target.IsReadOnly;
        }
        #region Services
        /// <summary>
        /// Get the working context from ico.
        /// </summary>
        /// <param name="co">ICoreobject</param>
        /// <returns>IWorkingContext of  the co.</returns>
        public static IWorkingContext GetWorkingContext(this ICoreObject co)
        {
            // The cast throws if the object does not implement IWorkingContextProvider. GetDlc
            // relies on the same cast.
            return ((IWorkingContextProvider)co).WorkingContext;
        }

        /// <summary>
        /// Get the specific service from the data binding layer context.
        /// </summary>
        /// <typeparam name="T">Type of service.</typeparam>
        /// <param name="co">ICoreobject</param>
        /// <param name="id">Service id</param>
        /// <returns>Service</returns>
        public static T GetDlc<T>(this ICoreObject co, string id = null)
        {
            // A null id is passed straight on to the working context's GetDlc.
            return ((IWorkingContextProvider)co).WorkingContext.GetDlc<T>(id);
        }

        /// <summary>
        /// If undo executing?
        /// </summary>
        /// <param name="co">ICopreobject</param>
        /// <returns>true if undo executing</returns>
        public static bool IsUndoExecuting(this ICoreObject co)
        {
            IUndoManager undoManager = co.GetDlc<IUndoManager>("Siemens.Automation.CommonServices.UndoManager");
            // A missing undo manager gives false, because a lifted comparison of null with
            // Executing is false.
            return undoManager?.UndoActionPhase == UndoActionPhase.Executing;
        }

        /// <summary>
        /// Executes in single transaction
        /// </summary>
        /// <param name="co">ICoreObject</param>
        /// <param name="act">Fork</param>
        /// <param name="undoBehavior">undo behavior</param>
        /// <param name="obj">full iterator list</param>
        /// <param name="arg">command argument</param>
        /// <param name="undoText">undo text</param>
        /// <param name="automarkObjects">objects to automark in preFlush</param>
        public static void InSingleTransaction(this ICoreObject co, System.Action act, TargetUndoBehavior undoBehavior = TargetUndoBehavior.ExecuteTargetUndo
            , List<IPropertyContainer> obj = null, NameObjectCollection arg = null, Func<ICommand, MultiLanguageString> undoText = null, IEnumerable<ICoreObject> automarkObjects = null)
        {
            // A read-only target makes the call a silent no-op: act is not run and no transaction
            // starts.
            if (IsReadOnly(co)) { return; }

            // Without a transaction manager the method also returns without running act.
            ITransactionManager tm = co.Persistence as ITransactionManager;
            if (tm == null) { return; }

            // Starts a persistence transaction only when none is active, so nested calls join the
            // outer one, and t stays null for them.
            var t = tm.IsTransactionActive ? null : co.Persistence?.BeginTransaction();
            co.GetDlc<ICommandProcessor>("Siemens.Automation.CommonServices.CommandProcessor").InTransaction(act, undoBehavior, obj, arg, undoText, automarkObjects);

            // Commits only the transaction this call started. It runs only after the command
            // processor returns normally.
            t?.Commit();
        }

        /// <summary>
        /// Executes in transaction
        /// </summary>
        /// <param name="co">ICoreObject</param>
        /// <param name="act">Fork</param>
        /// <param name="undoBehavior">undo behavior</param>
        /// <param name="obj">full iterator list</param>
        /// <param name="arg">command argument</param>
        /// <param name="undoText">undo text</param>
        /// <param name="automarkObjects">objects to automark in preFlush</param>
        public static void InTransaction(this ICoreObject co, System.Action act, TargetUndoBehavior undoBehavior = TargetUndoBehavior.ExecuteTargetUndo
            , List<IPropertyContainer> obj = null, NameObjectCollection arg = null, Func<ICommand, MultiLanguageString> undoText = null, IEnumerable<ICoreObject> automarkObjects = null)
        {
            // Unlike InSingleTransaction, no persistence transaction is opened here; the command
            // processor's InTransaction is the only wrapper.
            if (IsReadOnly(co)) { return; }

            co.GetDlc<ICommandProcessor>("Siemens.Automation.CommonServices.CommandProcessor").InTransaction(act, undoBehavior, obj, arg, undoText, automarkObjects);
        }

        /// <summary>
        /// ico: Get common services.
        /// </summary>
        /// <typeparam name="T">Type of common service</typeparam>
        /// <param name="controllerTarget">ico</param>
        /// <returns>The service or the default value.</returns>
        public static T GetCommonService<T>(this ICoreObject controllerTarget)
        {
            T returnValue = default(T);
            // Takes the working context from the object's Context when that is an IDlc. Otherwise
            // it falls back to the project's environment root object.
            var workingContext = (controllerTarget.Context as IDlc)?.WorkingContext;

            if (workingContext == null)
            {
                workingContext =
                    (controllerTarget.Context.Persistence.ProjectContext.EnvironmentRootObject
                        .GetCoreService(typeof(IWorkingContextProvider)) as IWorkingContextProvider)?.WorkingContext;

                // When neither source gives a working context, this throws rather than returning
                // default.
                if (workingContext == null) throw new NullReferenceException("Unable to retrieve working context from controller target.");
            }

            // Each supported service type maps to a fixed DLC id. A loaded DLC that is not a T
            // makes the cast throw, and a null load throws NullReferenceException.
            if (typeof(T) == typeof(IFolderService))
            {
                returnValue = (T)workingContext.DlcManager.Load("Siemens.Automation.DomainServices.FolderService");
                if (returnValue == null) throw new NullReferenceException("Unable to retrieve folder service from working context.");
            }
            if (typeof(T) == typeof(IBlockService))
            {
                returnValue = (T)workingContext.DlcManager.Load("PlcLanguages.BlockLogic.BlockService");
                if (returnValue == null) throw new NullReferenceException("Unable to retrieve block service from working context.");
            }
            if (typeof(T) == typeof(IIECPLSystemfolderService))
            {
                returnValue = (T)workingContext.DlcManager.Load("PlcLanguages.Blocklogic.SystemfolderService");
                if (returnValue == null) throw new NullReferenceException("Unable to retrieve IECPLSystemFolderService from working context.");
            }
            if (typeof(T) == typeof(ICommandProcessor))
            {
                returnValue = (T)workingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor");
                if (returnValue == null) throw new NullReferenceException("Unable to retrieve CommandProcessor from working context.");
            }
            if (typeof(T) == typeof(IFeedbackService))
            {
                returnValue = (T)workingContext.DlcManager.Load("Siemens.Automation.CommonServices.FeedbackService");
                if (returnValue == null) throw new NullReferenceException("Unable to retrieve FeedbackService from working context.");
            }
            if (typeof(T) == typeof(IEvvazaBasicsFacade))
            {
                returnValue = (T)workingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade");
                if (returnValue == null) throw new NullReferenceException("Unable to retrieve EvvazaBasicsFacade from working context.");
            }

            // Any T outside the six handled types gets default(T), which is null for these
            // interface types, without an error.
            return returnValue;
        }
        #endregion
    }
}
