/*
 * Keeps a data block's grid rows and UA element nodes in step with edits to its members. Each
 * public method forwards to a private implementation that finds the data block's or member's row
 * through the view service provider, then inserts, updates or removes a child. Adding a member
 * needs the data blocks root folder first, because the root's node type selects which rows are
 * searched. Removal drops the first expanded child row whose path no longer matches a remaining
 * member. Modifying a member also adds or removes the data block row under the program block
 * folder, according to the block's HMI accessibility.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwCommon.Interface;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Context;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.Services;
using Siemens.Welrator.PlcLanguages.Services.MemberFilter;
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    class DatablockService
    {
        /// <summary>
        /// FindDataBlocksRootImpl searches for these folder names in order: the program units
        /// folder first, then the program blocks folder.
        /// </summary>
        const string s_ProgramUnitsFolder = "ProgramUnitsFolder";
        const string s_ProgramBlocksFolder = "ProgramBlocksFolder";

        /// <summary>
        /// Passed to the element node factory when a member node is created, and to the parser
        /// service when the program block folder is looked up.
        /// </summary>
        readonly string m_ConfigurationObjectId;
        readonly IServiceProvider m_ViewServiceProvider;
        readonly IServiceFactory m_ServiceFactory;

        /// <summary>
        /// Only the service factory is taken from opcUaService; the service itself is not kept.
        /// </summary>
        public DatablockService(string configurationObjectId, IServiceProvider viewServiceProvider, IOpcUaService opcUaService)
        {
            m_ViewServiceProvider = viewServiceProvider;
            m_ConfigurationObjectId = configurationObjectId;
            m_ServiceFactory = opcUaService.ServiceFactory;
        }

        public void AddNewMember(ICoreObject dataBlock, IMember member, int index)
        {
            AddNewMemberImpl(dataBlock, member, index);
        }

        public void ModifyMember(ICoreObject dataBlock, IMember member, ref IBrowsable browsable)
        {
            ModifyMemberImpl(dataBlock, member, ref browsable);
        }

        public void FindParent(ICoreObject dataBlock, IMemberContainer memberContainer, out IBrowsableRow parentRow)
        {
            FindParentImpl(dataBlock, memberContainer, out parentRow);
        }

        public ICoreObject FindDatablocksRoot(ICoreObject dataBlock)
        {
            return FindDataBlocksRootImpl(dataBlock);
        }

        public void RemoveMember(ICoreObject dataBlock, IMemberContainer memberContainer, WelratorInterfaceNodeTypes nodeType, out IBrowsableRow rowToExpand)
        {
            RemoveMemberImpl(dataBlock, memberContainer, nodeType, out rowToExpand);
        }

        /// <summary>
        /// Unlike the overload above, this overload searches rows with the program block folder
        /// node type instead of a caller-given one.
        /// </summary>
        public void RemoveMember(ICoreObject dataBlock, IMemberContainer memberContainer, out IBrowsableRow rowToExpand)
        {
            RemoveMemberImpl(dataBlock, memberContainer, out rowToExpand);
        }

        /// <summary>
        /// Leaves browsableRow null when the data block or container is missing, when the container
        /// is not an IMember, or when it has no structure item. Otherwise it finds the row by the
        /// item's path, or by the data block itself when that path is null.
        /// </summary>
        private void FindParentImpl(ICoreObject dataBlock, IMemberContainer memberContainer, out IBrowsableRow browsableRow)
        {
            browsableRow = null;
            if (dataBlock == null)
                return;

            if (memberContainer == null)
                return;

            var member = memberContainer as IMember;
            var structureItem = member?.GetStructureItem();
            if (structureItem == null)
                return;

            browsableRow = FindBrowsableRow(dataBlock, structureItem);
        }

        #region Remove Top Level Element
        /// <summary>
        /// Collects the IStructureItem service of each member in the container and skips members
        /// that do not provide one. An empty container gives an empty list.
        /// </summary>
        private List<IStructureItem> CollectItems(IMemberContainer memberContainer)
        {
            List<IStructureItem> itemsList = new List<IStructureItem>();
            foreach (IMember member in memberContainer)
            {
                var item = member.GetService<IStructureItem>();

                if (item != null)
                    itemsList.Add(item);
            }

            return itemsList;
        }
        /// <summary>
        /// browsableRow keeps the row found for the member even when no child is removed
        /// afterwards, so the caller still receives a row to expand.
        /// </summary>
        private void RemoveMemberImpl(ICoreObject dataBlock, IMemberContainer memberContainer, WelratorInterfaceNodeTypes nodeType, out IBrowsableRow browsableRow)
        {
            browsableRow = null;
            if (dataBlock == null)
                return;

            var member = memberContainer as IMember;
            if (member == null)
                return;

            browsableRow = FindMembersBrowsable(dataBlock, member, nodeType);
            if (browsableRow == null)
                return;

            var itemsList = CollectItems(memberContainer);
            if (itemsList == null)
                return;

            // The container row's expanded children are compared with the container's current
            // items. Example: with expanded rows at paths {4,1} and {4,2}, and only {4,1} left
            // among the items, the row at {4,2} is removed. At most one row is removed per call.
            var welratorInterfaceRow = browsableRow.GetSimaticInterfaceElementRow();
            List<IBrowsableRow> currentRows = welratorInterfaceRow.CurrentExpandedRows();
            var rowToDelete = FindBrowsableRowToDelete(currentRows, itemsList);
            if (rowToDelete == null)
                return;

            welratorInterfaceRow.RemoveChild(rowToDelete);
        }

        /// <summary>
        /// Same steps as the overload above, with rows looked up under the program block folder
        /// node type.
        /// </summary>
        private void RemoveMemberImpl(ICoreObject dataBlock, IMemberContainer memberContainer, out IBrowsableRow browsableRow)
        {
            browsableRow = null;
            if (dataBlock == null)
                return;

            if (memberContainer == null)
                return;

            // A container that is not an IMember gives null here, and nothing is removed.
            var member = memberContainer as IMember;
            if (member == null)
                return;

            browsableRow = FindMembersBrowsable(dataBlock, member);
            if (browsableRow == null)
                return;

            var itemsList = CollectItems(memberContainer);
            if (itemsList == null)
                return;

            var welratorInterfaceRow = browsableRow.GetSimaticInterfaceElementRow();
            List<IBrowsableRow> currentExpanded = welratorInterfaceRow.CurrentExpandedRows();
            var rowToDelete = FindBrowsableRowToDelete(currentExpanded, itemsList);
            if (rowToDelete == null)
                return;

            welratorInterfaceRow.RemoveChild(rowToDelete);
        }
        #endregion

        #region Add Root Element
        /// <summary>
        /// Accepts a null object or an object with no parent. It also accepts a program block
        /// folder or program unit folder whose parent is a controller, and rejects everything else.
        /// It is passed to FindCoreObjectsRoot as the folder check.
        /// </summary>
        private static bool IsValidFolderImpl(ICoreObject coreObject)
        {
            var parentCoreObject = coreObject?.GetParent();

            if (parentCoreObject == null)
                return true;

            if (coreObject.IsProgramBlockFolder() &&
                parentCoreObject.IsController())
                return true;

            if (coreObject.IsProgramUnitFolder() &&
               parentCoreObject.IsController())
                return true;

            return false;
        }

        /// <summary>
        /// The program blocks folder is searched only when the program units folder search returns
        /// null.
        /// </summary>
        private static ICoreObject FindDataBlocksRootImpl(ICoreObject coreObject)
        {
            var foundCoreObject = NodeServices.SimaticElementsNodeService.FindCoreObjectsRoot(coreObject, s_ProgramUnitsFolder, IsValidFolderImpl);
            if (foundCoreObject != null)
                return foundCoreObject;

            return NodeServices.SimaticElementsNodeService.FindCoreObjectsRoot(coreObject, s_ProgramBlocksFolder, IsValidFolderImpl);
        }
        #endregion

        #region Add Nested Element

        /// <summary>
        /// Builds a UA element node for the member's structure item and inserts it at index under
        /// the row of the item's parent. That row is searched with the node type of the data blocks
        /// root. Nothing changes if the data block, the root, the root's node type or the parent's
        /// element node is missing.
        /// </summary>
        private void AddNewMemberImpl(ICoreObject dataBlock, IMember member, int index)
        {
            if (dataBlock == null)
                return;

            var structureItem = member?.GetStructureItem();
            var parentItem = structureItem?.Parent;

            var dataBlocksRoot = FindDataBlocksRootImpl(dataBlock);
            if (dataBlocksRoot == null)
                return;

            var dbNodeType = dataBlocksRoot.GetWelratorNodeType();
            // Without a known node type, no row can be searched, so the member is not added.
            if (dbNodeType == WelratorInterfaceNodeTypes.NotSpecified)
                return;

            var dataBlockRow = dataBlock.FindCorrespondingRow(m_ViewServiceProvider, dbNodeType);
            // The parent item's row is wanted, because the new node becomes its child. A parent
            // with a null path resolves to the data block's own row.
            var welratorElementRow = FindBrowsableRow(dataBlock, parentItem, dbNodeType);
 
            var parentNode = welratorElementRow?.GetElementNode();
            if (parentNode == null)
                return;

            var factory = new SimaticElementNodeFactory(m_ConfigurationObjectId, m_ServiceFactory);
            UaDataWelratorElementNode newNode = factory.CreateSimaticElementNode(structureItem, parentNode, dataBlocksRoot);

            // The data block row's data node is passed with the new node, and the insert is
            // skipped when the parent row provides no interface element row.
            welratorElementRow.GetSimaticInterfaceElementRow()?.InsertChild(index,
                dataBlockRow.GetDataNode<IDataNode>(), newNode);
        }

        /// <summary>
        /// If the data block is not HMI accessible, its row is removed from the grid and no member
        /// node is updated. Otherwise, once the block's data node is found, the block row is added
        /// under the program block folder. The member's element node is then found under the data
        /// node and updated from its structure item. browsable changes only when that node is
        /// found.
        /// </summary>
        private void ModifyMemberImpl(ICoreObject dataBlock, IMember member, ref IBrowsable browsable)
        {
            if (dataBlock == null)
                return;

            if (member == null)
                return;

            if (!dataBlock.IsDBHmiAccessible())
            {
                RemoveDatablockFromGridImpl(dataBlock);
                return;
            }

            IDataNode datablockNode = FindDataNode(dataBlock);
            if (datablockNode == null)
                return;

            if (dataBlock.IsDBHmiAccessible())
                AddDatablockToGridImpl(dataBlock);

            UaDataWelratorElementNode currentNode = null;
            // currentNode is filled by reference and stays null when no element node under the
            // data block matches the member.
            SimaticElementsNodeService.FindSimaticElementNode(datablockNode, member, ref currentNode);

            if (currentNode == null)
                return;

            var structureItem = member?.GetStructureItem();
            currentNode.UpdateNode(structureItem);
            browsable = FindBrowsable(dataBlock, member);
        }

        /// <summary>
        /// Returns the member's row, searched with the node type of the data blocks root. It
        /// returns null when the data block, the root or the root's node type is missing. A
        /// structure item with a null path resolves to the data block's own row.
        /// </summary>
        private IBrowsable FindBrowsable(ICoreObject dataBlock, IMember member)
        {
            if (dataBlock == null)
                return null;

            var structureItem = member?.GetStructureItem();
            var dataBlocksRoot = FindDataBlocksRootImpl(dataBlock);
            if (dataBlocksRoot == null)
                return null;

            var dbNodeType = dataBlocksRoot.GetWelratorNodeType();
            if (dbNodeType == WelratorInterfaceNodeTypes.NotSpecified)
                return null;

            var dataBlockRow = dataBlock.FindCorrespondingRow(m_ViewServiceProvider, dbNodeType);
            return FindBrowsableRow(dataBlock, structureItem, dbNodeType);
        }
        #endregion

        #region Remove DataBlock From Grid

        /// <summary>
        /// Adds the data block's row as a child of the program block folder row. Nothing happens
        /// when either row is not found or when the folder row provides no
        /// ISimaticInterfaceElementRow.
        /// </summary>
        private void AddDatablockToGridImpl(ICoreObject dataBlock)
        {
            IBrowsableRow folderRow = FindFolder(WelratorInterfaceNodeTypes.ProgramBlockFolder);
            if (folderRow == null)
                return;

            var dbRow = FindCorrespondingRowFromDatablock(dataBlock);
            if (dbRow == null)
                return;

            var programBlockFolderRow = folderRow.GetService<ISimaticInterfaceElementRow>();
            programBlockFolderRow?.AddChild(dbRow);
        }

        /// <summary>
        /// Counterpart of AddDatablockToGridImpl: removes the data block's row from under the
        /// program block folder row.
        /// </summary>
        private void RemoveDatablockFromGridImpl(ICoreObject dataBlock)
        {
            IBrowsableRow folderRow = FindFolder(WelratorInterfaceNodeTypes.ProgramBlockFolder);
            if (folderRow == null)
                return;

            var dbRow = FindCorrespondingRowFromDatablock(dataBlock);
            if (dbRow == null)
                return;

            var programBlockFolderRow = folderRow.GetService<ISimaticInterfaceElementRow>();
            programBlockFolderRow.RemoveChild(dbRow);
        }

        /// <summary>
        /// Walks expandedRows in order and returns the first row whose path matches none of the
        /// items. It returns null when every row matches or when either input is null.
        /// </summary>
        private IBrowsableRow FindBrowsableRowToDelete(IReadOnlyCollection<IBrowsableRow> expandedRows, IReadOnlyCollection<IStructureItem> items)
        {
            if (expandedRows == null)
                return null;

            if (items == null)
                return null;

            foreach (var row in expandedRows)
            {
                if (ItemExist(items, row.LidPath()))
                    continue;

                return row;
            }

            return null;
        }

        /// <summary>
        /// Paths are compared with LidPath.Equal. A row with a null path matches no item, so
        /// FindBrowsableRowToDelete treats it as deleted.
        /// </summary>
        private static bool ItemExist(IEnumerable<IStructureItem> items, IReadOnlyList<uint> lidPath)
        {
            if (lidPath == null)
                return false;

            if (items == null)
                return false;

            foreach (var structureItem in items)
            {
                if (LidPath.Equal(structureItem.LidPath(), lidPath))
                    return true;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// A structure item with a null path stands for the data block itself, so the data block's
        /// row is returned instead of an item row.
        /// </summary>
        private IBrowsableRow FindBrowsableRow(ICoreObject dataBlock, IStructureItem structureItem, WelratorInterfaceNodeTypes nodeType)
        {
            return structureItem.LidPath() == null ? dataBlock.FindCorrespondingRow(m_ViewServiceProvider, nodeType)
                                                   : structureItem.FindCorrespondingRow(m_ViewServiceProvider, nodeType);
        }

        /// <summary>
        /// Makes the same choice as the overload above, without restricting the search to a node
        /// type.
        /// </summary>
        private IBrowsableRow FindBrowsableRow(ICoreObject dataBlock, IStructureItem structureItem)
        {
            return structureItem.LidPath() == null ? dataBlock.FindCorrespondingRow(m_ViewServiceProvider) 
                                                   : structureItem.FindCorrespondingRow(m_ViewServiceProvider);
        }

        /// <summary>
        /// Returns the IDataNode service of the data block's row, or null when that row is not
        /// found.
        /// </summary>
        private IDataNode FindDataNode(ICoreObject dataBlock)
        {
            IBrowsableRow dataBlockRow = FindCorrespondingRowFromDatablock(dataBlock);
            if (dataBlockRow == null)
                return null;

            var dbDataNode = dataBlockRow.GetService<IDataNode>();
            return dbDataNode;
        }

        private IBrowsableRow FindCorrespondingRowFromDatablock(ICoreObject dataBlock)
        {
            if (dataBlock == null)
            {
                return null;
            }

            return dataBlock.FindCorrespondingRow(m_ViewServiceProvider);
        }

        private IBrowsable FindProgramBlockFolder()
        {
            var psItemService = m_ServiceFactory?.GetService<IStructureItemParserService>();
            if (psItemService == null)
            {
                return null;
            }

            return psItemService.FindProgramBlockFolder(m_ConfigurationObjectId);
        }

        /// <summary>
        /// Looks up the folder row of the given node type through the view service provider.
        /// </summary>
        protected IBrowsableRow FindFolder(WelratorInterfaceNodeTypes nodeType)
        {
            return SimaticElementsNodeService.FindFolder(nodeType, m_ViewServiceProvider);
        }

        /// <summary>
        /// A section member is found through its data block's row, but only when it belongs to the
        /// given data block; other members are found by their path.
        /// </summary>
        private IBrowsableRow FindMembersBrowsable(ICoreObject dataBlock, IMember member, WelratorInterfaceNodeTypes nodeType)
        {
            if (member.IsSection)
            {
                if (member.GetDataBlock() != dataBlock)
                    return null;

                return FindDatablocksBrowsable(member.GetDataBlock(), nodeType);
            }

            return FindStructuredItemsBrowsable(member.LidPath, nodeType);
        }

        /// <summary>
        /// Same as the overload above, with both lookups using the program block folder node type.
        /// </summary>
        private IBrowsableRow FindMembersBrowsable(ICoreObject dataBlock, IMember member)
        {
            if (member.IsSection)
            {
                if (member.GetDataBlock() != dataBlock)
                    return null;

                return FindDatablocksBrowsable(member.GetDataBlock());
            }

            return FindStructuredItemsBrowsable(member.LidPath);
        }


        /// <summary>
        /// A null data block or an empty id string gives null without any search.
        /// </summary>
        protected IBrowsableRow FindDatablocksBrowsable(ICoreObject dataBlock, WelratorInterfaceNodeTypes nodeType)
        {
            var id = dataBlock?.Id.ToString();
            if (!string.IsNullOrEmpty(id))
                return FindDatablocksBrowsable(id, nodeType);

            return null;
        }

        protected IBrowsableRow FindDatablocksBrowsable(ICoreObject dataBlock)
        {
            var id = dataBlock?.Id.ToString();
            if (!string.IsNullOrEmpty(id))
            {
                return FindDatablocksBrowsable(id);
            }

            return null;
        }

        protected IBrowsableRow FindDatablocksBrowsable(string id, WelratorInterfaceNodeTypes nodeType)
        {
            return SimaticElementsNodeService.FindCorrespondingRowFromCoreObject(nodeType, m_ViewServiceProvider, id);
        }

        protected IBrowsableRow FindDatablocksBrowsable(string id)
        {
            // The program block folder is the node type used by the overloads that take none.
            return SimaticElementsNodeService.FindCorrespondingRowFromCoreObject(WelratorInterfaceNodeTypes.ProgramBlockFolder, m_ViewServiceProvider, id);
        }

        protected IBrowsableRow FindStructuredItemsBrowsable(uint[] lidpath, WelratorInterfaceNodeTypes nodeType)
        {
            return SimaticElementsNodeService.FindCorrespondingRowFromStructureItem(nodeType, m_ViewServiceProvider, lidpath);
        }

        protected IBrowsableRow FindStructuredItemsBrowsable(uint[] lidpath)
        {
            return SimaticElementsNodeService.FindCorrespondingRowFromStructureItem(WelratorInterfaceNodeTypes.ProgramBlockFolder, m_ViewServiceProvider, lidpath);
        }
    }
}
