/*
 * Finds a PLC controller from a configuration object id, then finds folders, tags, data blocks and
 * structure items under that controller for the OPC UA business logic. Most interface members
 * first call TryFindController, which looks up a core object by id and walks up its parent chain
 * to the first S7 controller target. They then search the folders linked to that controller
 * through FolderParentData.Folders. Tag searches go through TryFindTagRefereneceByNameInternal,
 * which asks ITagService for the tags of one container and tag type and keeps the list in
 * m_CachedTags. The controller, the program blocks folder and the tag table folder are also kept
 * in fields after their first successful lookup, so later calls on the same instance share that
 * state. Structure items are found in one of two ways: by a depth-first name match over
 * IStructureItem trees, or by asking the controller's IStructureTarget service.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using JetBrains.Annotations;
    using Siemens.Automation.Basics;
    using Siemens.Automation.Basics.Browsing;
    using Siemens.Automation.DomainModel;
    using Siemens.Automation.DomainServices;
    using Siemens.Automation.DomainServices.StructureProvider;
    using Siemens.Automation.ObjectFrame;
    using Siemens.Automation.ObjectFrame.Extensions;
    using Siemens.Automation.ObjectFrame.Meta;
    using Siemens.Welrator.Lang.API.TypeSystem;
    using Siemens.Welrator.Lang.Model.BasicTypes;
    using Siemens.Welrator.Lang.Model.Blocks;
    using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
    using Siemens.Welrator.PlcLanguages.BlockLogic;
    using Siemens.Welrator.OpcUa.BusinessLogic;

    /// <summary>
    /// Every interface member is implemented explicitly, so callers reach these operations only
    /// through IStructureItemParserService; the private helpers below hold the lookup logic.
    /// </summary>
    internal class StructureItemParserService : IStructureItemParserService
    {
        #region Constants

        /// <summary>
        /// Folder names are compared against GetName() of each folder linked to the controller's
        /// target, ignoring case; the values, not the constant names, decide what matches.
        /// </summary>
        private const string c_TechnologicalParamFolder = "TechnologicalParamFolder";
        private const string c_ControllerTagsFolder = "ControllerTagsFolder";
        private const string c_ProgramBlocksFolder = "ProgramBlocksFolder";
        private const string c_SoftwareUnitsFolder = "ProgramUnitsFolder";
        private const string c_UdtFolder = "ControllerDataTypeFolder";
        /// <summary>
        /// Meta type names that IsCorrectObject compares exactly against GetObjectType().Name.
        /// </summary>
        private const string c_Device = "DeviceData";
        private const string c_S7Controller = "S7ControllerTargetData";

        #endregion

        #region Instance Members

        /// <summary>
        /// Set by FindController on the first controller it finds; from then on TryFindController
        /// returns this value without looking up the id again.
        /// </summary>
        private ICoreObject m_Controller;
        /// <summary>
        /// Filled by FindProgramBlockFolder with its first non-null result and returned on every
        /// later call, whatever target object is passed then.
        /// </summary>
        private ICoreObject m_ProgramBlocksFolder;
        /// <summary>
        /// Filled by FindTagTableFolder with its first non-null result and returned on every later
        /// call, in the same way as the program blocks folder.
        /// </summary>
        private ICoreObject m_TagTableFolder;
        private readonly IObjectFrameNavigationService m_ObjectFrameNavigationService;
        private readonly ITagService m_TagService;
        private IServiceFactory m_ServiceFactory;

        /// <summary>
        /// Tag lists keyed by the pair of container object and tag TypeId. Tuple compares its
        /// components with Equals, so the same container and type reach the same entry. A null
        /// result from the tag service is not stored, so that lookup runs again next time.
        /// </summary>
        private Dictionary<Tuple<ICoreObject, TypeId>, IList> m_CachedTags;

        #endregion

        #region constructor / destructor

        /// <summary>
        /// The navigation service and the tag service are resolved once here; IBlockService is
        /// fetched from the factory again on each data block call.
        /// </summary>
        public StructureItemParserService(IServiceFactory serviceFactory)
        {
            this.m_ServiceFactory = serviceFactory;
            this.m_ObjectFrameNavigationService = serviceFactory.GetService<IObjectFrameNavigationService>();
            this.m_TagService = serviceFactory.GetService<ITagService>();
            this.m_CachedTags = new Dictionary<Tuple<ICoreObject, TypeId>, IList>();
        }

        #endregion

        #region IStructureItemParserService methods

        bool IStructureItemParserService.TryFindControllerTarget(string configurationObjectId, out ICoreObject controllerTarget)
        {
            // Returns true exactly when a controller was resolved; otherwise the out value is
            // null.
            ICoreObject controller = this.TryFindController(configurationObjectId);
            controllerTarget = controller;
            return controllerTarget != null;
        }

        bool IStructureItemParserService.TryFindTechnicalObjectByName(string configurationObjectId, string name, out IBLTag blTag)
        {
            // Technological objects are searched as tags of type TechnologicalDataBlockData
            // directly on the controller object, not on a folder; when no controller is found the
            // result is false.
            return this.TryFindTagRefereneceByNameInternal(this.TryFindController(configurationObjectId), name, TechnologicalDataBlockData.TypeId, out blTag);
        }

        bool IStructureItemParserService.TryFindTagReferenceByName([NotNull] string configurationObjectId, [NotNull] ICoreObject coreObject, out IBLTag blTag)
        {
            blTag = null;
            // The candidates are the program blocks folder and then the tag table folder. Either
            // may be null, and the per-container search treats a null container as no match.
            var targetCos = this.FindControllerTargetsForTagsInternal(configurationObjectId);
            if (targetCos == null)
            {
                return false;
            }

            // System constants are searched only among constant tags, and every other object only
            // among regular tags; both searches use the object's name and ignore case.
            if (coreObject.IsSystemConstant())
            {
                string name = coreObject.GetName();
                foreach (var controllerTarget in targetCos)
                {
                    if (this.TryFindTagConstantByNameInternal(controllerTarget, name, out blTag))
                    {
                        return true;
                    }
                }

                return false;
            }

            // The first container holding a matching tag wins, so a name present in both folders
            // is taken from the program blocks folder.
            foreach (var controllerTarget in targetCos)
            {
                string name = coreObject.GetName();
                if (this.TryFindTagByNameInternal(controllerTarget, name, out blTag))
                {
                    return true;
                }
            }

            return false;
        }

        bool IStructureItemParserService.SearchTagConstantByName(string configurationObjectId, string name, out IBLTag blTag)
        {
            blTag = null;
            // Uses the same container order as the reference search, but an empty id or name
            // returns false before any lookup.
            if (string.IsNullOrEmpty(configurationObjectId))
            {
                return false;
            }

            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            var targetCos = this.FindControllerTargetsForTagsInternal(configurationObjectId);
            if (targetCos == null)
            {
                return false;
            }

            foreach (var controllerTarget in targetCos)
            {
                if (this.TryFindTagConstantByNameInternal(controllerTarget, name, out blTag))
                {
                    return true;
                }
            }

            return false;
        }

        bool IStructureItemParserService.SearchTagByName(string configurationObjectId, string name, out IBLTag blTag)
        {
            blTag = null;
            // Like the constant search, but over regular tags; empty input returns false and
            // leaves blTag null.
            if (string.IsNullOrEmpty(configurationObjectId))
            {
                return false;
            }

            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            var targetCos = this.FindControllerTargetsForTagsInternal(configurationObjectId);
            if (targetCos == null)
            {
                return false;
            }

            foreach (var controllerTarget in targetCos)
            {
                if (this.TryFindTagByNameInternal(controllerTarget, name, out blTag))
                {
                    return true;
                }
            }

            return false;
        }

        bool IStructureItemParserService.SearchTagByName(ICoreObject controllerTarget, string name, out IBLTag blTag)
        {
            // Searches the given container directly and skips controller resolution and the folder
            // list; it still reads and fills the tag cache.
            return this.TryFindTagByNameInternal(controllerTarget, name, out blTag);
        }

        IBrowsable IStructureItemParserService.FindSoftwareUnitsFolder(string configurationObjectId)
        {
            return this.TryFindSoftwareUnitsFolder(configurationObjectId);
        }

        IBrowsable IStructureItemParserService.FindTechnologieObjectsFolder(string configurationObjectId)
        {
            return this.TryFindTechnologiObjectsFolder(configurationObjectId);
        }

        object IStructureItemParserService.FindTechnologieObjects(string configurationObjectId)
        {
            return this.TryFindTechnologyObjects(configurationObjectId);
        }

        IBrowsable IStructureItemParserService.FindTagTablesFolder(string configurationOjbectId)
        {
            return this.TryFindTagTablesFolder(configurationOjbectId);
        }

        object IStructureItemParserService.FindTagTables(string configurationObjectId)
        {
            return this.TryFindTagTables(configurationObjectId);
        }

        object IStructureItemParserService.FindAllChildrenFromSoftwareUnitsFolder(string configurationObjectId)
        {
            return this.TryFindAllChildrenFromSoftwareUnitsFolder(configurationObjectId);
        }

        object IStructureItemParserService.FindAllChildrenFromProgramBlockFolder(string configurationObjectId)
        {
            return this.TryFindAllChildrenFromProgramBlockFolder(configurationObjectId);
        }

        IBrowsable IStructureItemParserService.FindProgramBlockFolder(string configurationObjectId)
        {
            return this.TryFindProgramBlockFolder(configurationObjectId);
        }

        ICoreObject IStructureItemParserService.FindUdtFolder(string configurationObjectId)
        {
            // The folder lookup returns an IBrowsable, so the ICoreObject is taken from its
            // services; null when there is none.
            return (this.TryFindUdtFolder(configurationObjectId) as IBrowsable)?.GetService<ICoreObject>();
        }

        List<ICoreObject> IStructureItemParserService.FindAllChildrenFromUdtFolder(string configurationObjectId)
        {
            // Null is returned both when no folder is found and when the browsable object has no
            // ICoreObject service, so callers cannot tell these apart from a folder with no children.
            var folderData = (this.TryFindUdtFolder(configurationObjectId) as IBrowsable)?.GetService<ICoreObject>();
            if (folderData == null)
            {
                return null;
            }

            // A folder without children yields null here, not an empty list.
            var children = folderData.GetChildren();
            if (children == null)
            {
                return null;
            }

            // Only children that are ICoreObject are kept; any other children are dropped.
            return children.OfType<ICoreObject>().ToList();
        }

        ICoreObject IStructureItemParserService.FindDataBlockByName(string configurationObjectId, string dbName)
        {
            if (string.IsNullOrEmpty(configurationObjectId))
            {
                return null;
            }

            if(string.IsNullOrEmpty(dbName))
            {
                return null;
            }

            // The controller is resolved before the block service is checked, so m_Controller may
            // already be set even when no block service is available.
            IBlockService blockService = this.m_ServiceFactory?.GetService<IBlockService>();
            ICoreObject controllerTarget = this.TryFindController(configurationObjectId);
            if (controllerTarget == null)
            {
                return null;
            }

            if (blockService == null)
            {
                return null;
            }

            // The lookup is limited to BlockClass.DataBlock, so a block of another class with the
            // same name is not returned.
            return blockService.FindBlockByName(controllerTarget, BlockClass.DataBlock, dbName);
        }

        object IStructureItemParserService.FindDataBlocks(string configurationObjectId)
        {
            return this.TryFindDataBlocksInternal(configurationObjectId);
        }

        void IStructureItemParserService.TryFindStructuredItemByParsing(string configurationObjectId, string itemToFind, ref IStructureItem item)
        {
            this.TryFindStructuredItemByParsingInternal(configurationObjectId, itemToFind, ref item);
        }

        void IStructureItemParserService.TryFindStructuredItemByService(string configurationObjectId, string itemToFind, ref IStructureItem item)
        {
            this.TryFindStructureItemByServiceInternal(configurationObjectId, itemToFind, ref item);
        }

        IEnumerable<ICoreObject> IStructureItemParserService.FindControllerTargetsForTags(string configurationObjectId)
        {
            return this.FindControllerTargetsForTagsInternal(configurationObjectId);
        }

        bool IStructureItemParserService.IsDataTypeFromNodeAndTagTheSame(IBLTag tag, IDataNode node)
        {
            return false;
        }

        void IStructureItemParserService.TryFindStructureItemChildren(IStructureItem root, string item, ref IStructureItem result)
        {
            // A null root leaves result as it was passed in.
            if (root == null)
            {
                return;
            }

            // Only the descendants of root are searched; root's own name is never compared.
            FindStructuredItem(root.Children, item, ref result);
        }

        void IStructureItemParserService.TryFindStructureItemChildren(IDataNode node, string item, ref IStructureItem result)
        {
            // Only a UaDataServerNode carries a structured item; for other node types, or when
            // there are no children, result keeps its incoming value.
            var uaNode = node as UaDataServerNode;
            var structuredItem = uaNode?.StructuredItem;
            if (structuredItem?.Children == null)
            {
                return;
            }

            if (structuredItem.Children.Count == 0)
            {
                return;
            }

            FindStructuredItem(structuredItem.Children, item, ref result);
        }

        #endregion

        #region PlcLanguage Navigation

        /// <summary>
        /// Search a structure item by service.
        /// </summary>
        /// <param name="id">Link to parent Plc.</param>
        /// <param name="path">Path to the item to find.</param>
        /// <param name="item">Item.</param>
        private void TryFindStructureItemByServiceInternal(string id, string path, ref IStructureItem item)
        {
            // If no controller is found, item keeps the value passed in.
            var parent = this.TryFindController(id);
            if (parent == null)
            {
                return;
            }

            // Parsing the path is left to the controller's IStructureTarget service. When that
            // service is missing, item is set to null, replacing any value the caller passed in.
            var service = ServiceProviderHelper.AccessService<IStructureTarget>(parent);
            item = service?.TryFindStructureItem(path);
        }

        /// <summary>
        /// Searches the SoftwareUnits folder of the PLCSoftware based on the id.
        /// </summary>
        /// <param name="id">id in hex format.</param>
        /// <returns>IBrowsable or null.</returns>
        private IBrowsable TryFindSoftwareUnitsFolder(string id)
        {
            var parentCoreObject = this.TryFindController(id);
            if (parentCoreObject == null)
            {
                return null;
            }

            // The folder is matched by name through FindFolderDataLoop, where the first match
            // wins; the result is the folder's IBrowsable service.
            var folderData = FindSoftwareUnitsFolder(parentCoreObject);
            if (folderData == null)
            {
                return null;
            }

            return folderData.GetService<IBrowsable>();
        }

        private IBrowsable TryFindTechnologiObjectsFolder(string id)
        {
            var parentCoreObject = this.TryFindController(id);
            if (parentCoreObject == null)
            {
                return null;
            }

            var folderData = FindTechnologyObjectsFolder(parentCoreObject);
            if (folderData == null)
            {
                return null;
            }

            return folderData.GetService<IBrowsable>();
        }

        private IEnumerable<object> TryFindTechnologyObjects(string id)
        {
            var parentCoreObject = this.TryFindController(id);
            // Null when the controller or the technology folder is missing; otherwise a list of
            // the folder's direct children.
            return parentCoreObject == null ? null : GetAllTechnologyObjects(FindTechnologyObjectsFolder(parentCoreObject));
        }

        private IEnumerable<IBLTag> TryFindTags(string id)
        {
            var controllerTarget = this.TryFindController(id);
            if (controllerTarget == null)
            {
                return null;
            }

            var tagTypeInformation = controllerTarget.Context.Meta.GetObjectType(EAMTZTagData.TypeId);
            var tags = this.m_TagService?.FindControllerTargetTags(controllerTarget, tagTypeInformation);
            if (tags == null)
            {
                return null;
            }

            return tags.Cast<IBLTag>().ToList();
        }

        private IBrowsable TryFindTagTablesFolder(string id)
        {
            var parentCoreObject = this.TryFindController(id);
            if (parentCoreObject == null)
            {
                return null;
            }

            // Goes through the cached tag table folder, so after the first hit this returns that
            // folder's browsable service again.
            var folderData = this.FindTagTableFolder(parentCoreObject);
            if (folderData == null)
            {
                return null;
            }

            return folderData.GetService<IBrowsable>();
        }

        private IEnumerable<IBrowsable> TryFindTagTables(string id)
        {
            // The browsable folder is turned back into its ICoreObject to read its children, and
            // each child is then mapped to its IBrowsable service; a missing folder or core object
            // makes the whole result null.
            var folderData = this.TryFindTagTablesFolder(id);
            var folderDataCore = folderData?.GetService<ICoreObject>();
            return GetAllTagTables(folderDataCore)?.Select(table => table.GetService<IBrowsable>()).ToList();
        }

        private IBrowsable TryFindProgramBlockFolder(string id)
        {
            var parentCoreObject = this.TryFindController(id);
            if (parentCoreObject == null)
            {
                return null;
            }

            var folderData = FindProgramBlockFolder(parentCoreObject);
            if (folderData == null)
            {
                return null;
            }

            return folderData.GetService<IBrowsable>();
        }

        private object TryFindUdtFolder(string id)
        {
            var parentCoreObject = this.TryFindController(id);
            if (parentCoreObject == null)
            {
                return null;
            }

            var folderData = FindUdtFolder(parentCoreObject);
            if (folderData == null)
            {
                return null;
            }

            return folderData.GetService<IBrowsable>();
        }

        private object TryFindAllChildrenFromSoftwareUnitsFolder(string id)
        {
            var folderData = this.TryFindSoftwareUnitsFolder(id);
            // Null when there is no folder or no ICoreObject behind it; an empty folder gives an
            // empty list.
            var folderDataCore = folderData?.GetService<ICoreObject>();
            if (folderDataCore == null)
            {
                return null;
            }

            return FindAllChildren(folderDataCore);
        }

        private object TryFindAllChildrenFromProgramBlockFolder(string id)
        {
            // Uses the cached program blocks folder and returns only its direct children.
            var folderData = this.TryFindProgramBlockFolder(id);
            var folderDataCore = folderData?.GetService<ICoreObject>();
            if (folderDataCore == null)
            {
                return null;
            }

            return FindAllChildren(folderDataCore);
        }

        private object TryFindDataBlocksInternal(string id)
        {
            var controllerTarget = this.TryFindController(id);
            IBlockService blockService = this.m_ServiceFactory?.GetService<IBlockService>();

            // Null when no IBlockService is registered. The result is typed as object, so each
            // caller casts it.
            return blockService?.GetBlocksByTypeAndLanguage(controllerTarget, BlockClass.DataBlock, ProgrammingLanguage.Unspecified);
        }

        private void TryFindStructuredItemByParsingInternal(string id, string itemToFind, ref IStructureItem item)
        {
            // The block list is cast with 'as'. If it is not an IEnumerable<ICoreObject>, the
            // search receives null and item is left unchanged.
            FindStructuredItem(this.TryFindDataBlocksInternal(id) as IEnumerable<ICoreObject>, itemToFind, ref item);
        }

        /// <summary>
        /// Searches the data blocks in order and stops at the first block whose structure tree
        /// yields a match; blocks without an IStructureRoot service are skipped.
        /// </summary>
        private static void FindStructuredItem(IEnumerable<ICoreObject> dataBlocks, string itemToFind, ref IStructureItem item)
        {
            if (dataBlocks == null)
            {
                return;
            }

            foreach (var dataBlock in dataBlocks)
            {
                var root = dataBlock.GetService<IStructureRoot>();
                if (root == null)
                {
                    continue;
                }

                FindStructuredItem(root.Children, itemToFind, ref item);
                if (item != null)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Walks the tree depth-first. Each item's children are searched before the item's own name
        /// is compared, and the walk does not stop on a match, so the last match in that order
        /// wins. Example: in [A{X}, C] with C also named X, A's child is found first and then
        /// replaced by C. A parent and a child with the same name give the parent. The comparison
        /// is ordinal and case-sensitive, unlike the tag searches.
        /// </summary>
        private static void FindStructuredItem(IReadOnlyList<IStructureItem> items, string itemToFind, ref IStructureItem foundItem)
        {
            foreach (var structureItem in items)
            {
                if (structureItem.Children.Count > 0)
                {
                    FindStructuredItem(structureItem.Children, itemToFind, ref foundItem);
                }

                if (structureItem.Name == itemToFind)
                {
                    // When nothing matches, foundItem keeps whatever value the caller passed in.
                    foundItem = structureItem;
                }
            }
        }

        private IEnumerable<ICoreObject> FindControllerTargetsForTagsInternal(string configurationObjectId)
        {
            // The returned list is null only when no controller is found; otherwise it always has
            // two entries, either of which may be null.
            var controllerTarget = this.TryFindController(configurationObjectId);
            if (controllerTarget == null)
            {
                return null;
            }

            var programBlockTagFolder = this.FindProgramBlockFolder(controllerTarget);
            var controllerTagFolder = this.FindTagTableFolder(controllerTarget);
            return new List<ICoreObject>
            {
                programBlockTagFolder,
                controllerTagFolder
            };
        }

        private bool TryFindTagConstantByNameInternal(ICoreObject controllerTarget, string name, out IBLTag blTag)
        {
            // Constant tags and regular tags differ only in the TypeId passed on, which also keeps
            // their cache entries apart.
            return this.TryFindTagRefereneceByNameInternal(controllerTarget, name, SimaticConstantTagData.TypeId, out blTag);
        }

        private bool TryFindTagByNameInternal(ICoreObject controllerTarget, string name, out IBLTag blTag)
        {
            return this.TryFindTagRefereneceByNameInternal(controllerTarget, name, EAMTZTagData.TypeId, out blTag);
        }

        private bool TryFindTagRefereneceByNameInternal(ICoreObject controllerTarget, string name, TypeId typeId, out IBLTag blTag)
        {
            blTag = null;
            // A null container means no match; this covers folders that were not found.
            if(controllerTarget == null)
            {
                return false;
            }

            IList tags = null;
            // Tags are fetched once for each container and TypeId; later calls on this instance
            // reuse the cached list instead of asking ITagService again.
            Tuple<ICoreObject, TypeId> keyCoreObject = new Tuple<ICoreObject, TypeId>(controllerTarget, typeId);
            if (m_CachedTags.ContainsKey(keyCoreObject))
            {
                tags = m_CachedTags[keyCoreObject];
            }
            else
            {
                // The TypeId is turned into the meta object type that the tag service expects,
                // using the container's own context.
                var tagTypeInformation = controllerTarget.Context.Meta.GetObjectType(typeId);
                tags = this.m_TagService?.FindControllerTargetTags(controllerTarget, tagTypeInformation);
                if (tags == null)
                {
                    return false;
                }

                m_CachedTags.Add(keyCoreObject, tags);
            }

            foreach (var tag in tags)
            {
                // The comparison ignores case with the invariant culture, so "Motor_1" matches
                // "MOTOR_1", and the first match in list order is returned. Each element is cast
                // to IBLTag, which throws InvalidCastException if the list holds any other type.
                if (string.Compare(((IBLTag)tag).Name, name, true, CultureInfo.InvariantCulture) == 0)
                {
                    blTag = (IBLTag)tag;
                    return true;
                }
            }

            return false;
        }

        private static IEnumerable<ICoreObject> FindAllChildren([NotNull] ICoreObject folder)
        {
            // Collects only the direct children linked through FolderData.Children; subfolders are
            // included as objects but are not searched further.
            var children = new List<ICoreObject>();
            GetAllChildrenFromFolder(folder, ref children);
            return children;
        }

        private static IEnumerable<ICoreObject> GetAllTechnologyObjects(ICoreObject folderData)
        {
            if (folderData == null)
            {
                return null;
            }

            // Only direct children, copied into a list so that enumerating the result does not
            // read the link again.
            return folderData.GetLinkedObjects(FolderData.Children).OfType<ICoreObject>().ToList();
        }

        private static IEnumerable<ICoreObject> GetAllTagTables(ICoreObject folderData)
        {
            if (folderData == null)
            {
                return null;
            }

            // Same child query as for technology objects, applied to the tag table folder; a null
            // folder gives null rather than an empty list.
            return folderData.GetLinkedObjects(FolderData.Children).OfType<ICoreObject>().ToList();
        }

        private static void GetAllChildrenFromFolder(ICoreObject folderData, ref List<ICoreObject> listOfChildren)
        {
            if (folderData == null)
            {
                return;
            }

            foreach (var child in folderData.GetLinkedObjects(FolderData.Children).OfType<ICoreObject>())
            {
                listOfChildren.Add(child);
            }
        }

        /// <summary>
        /// Searches the SoftwareUnits folder in S7Project.
        /// </summary>
        /// <param name="targetCoreObject">the ICoreObject from PLC Software.</param>
        /// <returns>returns the ICoreObject of SoftwareUnits folder.</returns>
        private static ICoreObject FindSoftwareUnitsFolder([NotNull]ICoreObject targetCoreObject)
        {
            // Folder search by name, where the first match wins; no result is cached.
            return FindFolderDataLoop(targetCoreObject, c_SoftwareUnitsFolder);
        }

        /// <summary>
        /// Searches the TechnologyObjects folder in S7Project.
        /// </summary>
        /// <param name="targetCoreObject">the ICoreObject from PLC Software.</param>
        /// <returns>returns the ICoreObject of TechnologyObjects folder.</returns>
        private static ICoreObject FindTechnologyObjectsFolder([NotNull]ICoreObject targetCoreObject)
        {
            return FindFolderDataLoop(targetCoreObject, c_TechnologicalParamFolder);
        }

        /// <summary>
        /// Searches the TagTable folder in S7Project.
        /// </summary>
        /// <param name="targetObject">the targetObject from PLC Software.</param>
        /// <returns>returns the ICoreObject of tag table folder.</returns>
        private ICoreObject FindTagTableFolder([NotNull]ICoreObject targetObject)
        {
            // After the first non-null result, this cached folder is returned for any
            // targetObject.
            if (this.m_TagTableFolder != null)
            {
                return this.m_TagTableFolder;
            }

            this.m_TagTableFolder = FindFolderData(targetObject, c_ControllerTagsFolder);
            return this.m_TagTableFolder;
        }

        /// <summary>
        /// Searches the ProgramBlock folder in S7Project.
        /// </summary>
        /// <param name="targetObject">the targetObject from PLC Software.</param>
        /// <returns>returns the ICoreObject of program block folder.</returns>
        private ICoreObject FindProgramBlockFolder([NotNull]ICoreObject targetObject)
        {
            // After the first non-null result, this cached folder is returned for any
            // targetObject.
            if (this.m_ProgramBlocksFolder != null)
            {
                return this.m_ProgramBlocksFolder;
            }

            this.m_ProgramBlocksFolder = FindFolderData(targetObject, c_ProgramBlocksFolder);
            return this.m_ProgramBlocksFolder;
        }

        private static ICoreObject FindUdtFolder([NotNull]ICoreObject targetObject)
        {
            // Uncached search by name, where the first match wins, like the software units and
            // technology folders.
            return FindFolderDataLoop(targetObject, c_UdtFolder);
        }

        private static ICoreObject FindFolderData([NotNull]ICoreObject targetObject, [NotNull]string folderName)
        {
            // Folders are read from the object returned by GetTarget(), not from targetObject
            // itself.
            var folders = targetObject.GetTarget().GetLinkedObjects(FolderParentData.Folders);
            if (folders == null)
            {
                return null;
            }

            // SingleOrDefault throws InvalidOperationException when more than one folder matches
            // the name ignoring case; FindFolderDataLoop returns the first match instead.
            return folders.OfType<ICoreObject>().SingleOrDefault(
                folder => folder.GetName().Equals(folderName, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Returns the first folder whose name matches ignoring case, or null when no folders are
        /// linked or none match.
        /// </summary>
        private static ICoreObject FindFolderDataLoop([NotNull]ICoreObject targetObject, [NotNull]string folderName)
        {
            var folders = targetObject.GetTarget().GetLinkedObjects(FolderParentData.Folders);
            var folderNames = folders?.OfType<ICoreObject>();
            if (folderNames == null)
            {
                return null;
            }

            foreach (var folder in folderNames)
            {
                if (folder.GetName().Equals(folderName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return folder;
                }
            }

            return null;
        }

        /// <summary>
        /// The meta type name is compared with ordinal, case-sensitive ==; a null object never
        /// matches.
        /// </summary>
        private static bool IsCorrectObject(ICoreObject coreObject, string typeName)
        {
            if (coreObject == null)
            {
                return false;
            }

            return coreObject.GetObjectType().Name == typeName;
        }

        private static bool IsDevice(ICoreObject coreObject)
        {
            return IsCorrectObject(coreObject, c_Device);
        }

        private static bool IsS7Controller(ICoreObject coreObject)
        {
            return IsCorrectObject(coreObject, c_S7Controller);
        }

        /// <summary>
        /// Searches the plc software among the given object and its parents.
        /// </summary>
        /// <param name="coreObject">object to start the search from.</param>
        /// <returns>ICoreObject or null.</returns>
        private ICoreObject FindController([NotNull]ICoreObject coreObject)
        {
            // Starts with the given object and then climbs GetParent until it finds an object of
            // the controller type or the chain ends. The match is also stored in m_Controller.
            for (;coreObject != null; coreObject = coreObject.GetParent())
            {
                if (IsS7Controller(coreObject))
                {
                    this.m_Controller = coreObject;
                    return coreObject;
                }
            }

            return null;
        }

        /// <summary>
        /// Searches the plc software based on the id.
        /// </summary>
        /// <param name="id">id in hex format.</param>
        /// <returns>ICoreObject or null.</returns>
        private ICoreObject TryFindController([NotNull] string id)
        {
            // A controller cached by an earlier call is returned before the id is looked at.
            if (this.m_Controller != null)
            {
                return this.m_Controller;
            }

            // The id can name any object below the controller; FindController then climbs up to
            // it. A null lookup result gives null without touching the cache.
            var coreObject = this.m_ObjectFrameNavigationService.LookupCoreObject(id);
            if (coreObject == null)
            {
                return null;
            }

            return FindController(coreObject);
        }

        #endregion
    }
}
