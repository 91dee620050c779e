/*
 * Keeps the grid of data block rows for the program block folder in step with model change
 * notifications. Each OnModelChange wraps the change set in a ChangesetReader held in a property,
 * and every helper below reads that property, so the helpers only make sense during that call.
 * Changes to member attributes go to the datablock service, which adds, modifies or removes member
 * rows. Link and object changes insert or remove whole data block rows under their parent folder
 * row. Paths that change rows then rebuild either one affected row or the whole grid.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Handler
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Diagnostics.CodeAnalysis;
	using Automation.Basics.Browsing;
	using Automation.ObjectFrame;
	using Automation.ObjectFrame.Extensions;
	using Automation.ObjectFrame.Notification;
	using BusinessLogic._Helper;
	using Grid;
	using Nodes;
	using global::PLException;
	using Services;
	using Services.NodeServices;
	using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
	using Base;
	using DataBlock;

    /// <summary>
    /// Handels changes in the programblock folder.
    /// </summary>
    internal class ProgramBlockNotificationsForReadOps : CommonWelratorNotificationHandler
    {
        /// <summary>
        /// The <see cref="DatablockService"/>.
        /// </summary>
        private readonly DatablockService m_DatablockService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramBlockNotificationsForReadOps"/> class.
        /// </summary>
        public ProgramBlockNotificationsForReadOps(
            string configurationObjectId,
            IServiceProvider viewServiceProvider,
            IOpcUaService opcUaService,
            IGridService gridService)
            : base(configurationObjectId, opcUaService?.ServiceFactory, viewServiceProvider, WelratorInterfaceNodeTypes.ProgramBlockFolder, gridService)
        {
            // Created once per handler and shared by every notification it handles. It finds data
            // block roots and adds, modifies or removes member rows.
            this.m_DatablockService = new DatablockService(this.m_ConfigurationObjectId, this.m_ViewServiceProvider, opcUaService);
        }

        #region Properties

        /// <summary>
        /// Gets or sets the <see cref="ChangesetReader"/>.
        /// </summary>
        private ChangesetReader Changeset { get; set; }

        #endregion Properties

        /// <inheritdoc/>
        public override void OnModelChange(Dictionary<string, object> changeSet, bool fromUndoRedo)
        {
            // Replaced on every notification, so nothing from an earlier change set carries over
            // into the helpers.
            this.Changeset = new ChangesetReader(changeSet);

            // Member attribute flags take priority: if any of the three is set, the model change
            // type is not consulted at all.
            if (this.Changeset.HasAttributeChanged || this.Changeset.HasAttributeAdded || this.Changeset.HasAttributeDeleted)
            {
                UpdateMember(this.Changeset.DataBlock);
            }
            else
            {
                // Otherwise the change is structural and is dispatched on its model change type.
                this.UpdateModel();
            }
        }

        private void UpdateModel()
        {
            // Change types not listed here are ignored. LinkDeleted and ObjectDeleted share the
            // same removal path.
            switch (this.Changeset.ModelChangeType)
            {
                case ModelChangeTypes.LinkAdded:
                    AddDataBlock();
                    break;
                case ModelChangeTypes.LinkDeleted:
                    DeleteDataBlock();
                    break;
                case ModelChangeTypes.LinkChanged:
                    ChangedLinkFromDataBlock();
                    break;
                case ModelChangeTypes.AttributeChanged:
                    AddOrChangeAttributeFromDataBlock();
                    break;
                case ModelChangeTypes.ObjectDeleted:
                    DeleteDataBlock();
                    break;
            }
        }

        #region InsertOrRemove_DataBlock

        /// <summary>
        /// The grid is rebuilt only when the insert really placed a node. A block without a root or
        /// parent node leaves the grid untouched.
        /// </summary>
        private void AddDatablockToGrid(ICoreObject dataBlock)
        {
            if (InsertDataBlock(dataBlock))
            {
                RebuildGrid();
            }
        }

        /// <summary>
        /// Removes a data block's row from its parent row. It returns quietly when the node type,
        /// the parent row or the block's own row cannot be found, and then no rebuild happens.
        /// </summary>
        private void RemoveDatablockFromGrid(ICoreObject dataBlock)
        {
            var nodeType = this.FindCoreObjectsNodeType(dataBlock);
            if (nodeType == WelratorInterfaceNodeTypes.NotSpecified)
            {
                return;
            }

            var rootRow = this.FindCoreObjectsBrowsableParent(dataBlock, nodeType);
            if (rootRow == null)
            {
                return;
            }

            IBrowsableRow datablockRow = this.FindCorrespondingRowFromDatablock(dataBlock, nodeType);
            if (datablockRow == null)
            {
                return;
            }

            // If the parent row offers no ISimaticInterfaceElementRow, the null-conditional skips
            // the removal, but the grid is still rebuilt.
            rootRow.GetService<ISimaticInterfaceElementRow>()?.RemoveChild(datablockRow);

            RebuildGrid();
        }

        /// <summary>
        /// Reacts to an attribute change on the data block itself by adding or removing its row
        /// according to HMI accessibility.
        /// </summary>
        private void AddOrChangeAttributeFromDataBlock()
        {
            // For attribute changes, the change set's DataBlock is the block whose attribute
            // changed.
            ICoreObject dataBlock = this.Changeset.DataBlock;
            if (dataBlock == null)
            {
                return;
            }

            // A block that is no longer HMI-accessible loses its row; one that is accessible is
            // inserted when it has no row yet. The second check is always true once the first fails.
            if (!dataBlock.IsDBHmiAccessible())
            {
                RemoveDatablockFromGrid(dataBlock);
                return;
            }

            if (dataBlock.IsDBHmiAccessible())
            {
                // Prevents duplicate rows: an accessible block that already has a row is left
                // alone, with no rebuild.
                if (this.FindCorrespondingRowFromDatablock(dataBlock) == null)
                {
                    AddDatablockToGrid(dataBlock);
                }

                return;
            }
        }

        #endregion InsertOrRemove_DataBlock

        #region ModifyMember

        /// <summary>
        /// Only one branch runs, checked in the order added, changed, deleted. A change set with
        /// several flags set is handled as the first match only.
        /// </summary>
        private void UpdateMember(ICoreObject dataBlock)
        {
            if (this.Changeset.HasAttributeAdded)
            {
                AttributeAdded(dataBlock);
            }
            else if (this.Changeset.HasAttributeChanged)
            {
                AttributeChanged(dataBlock);
            }
            else if (this.Changeset.HasAttributeDeleted)
            {
                AttributeDeleted(dataBlock);
            }
        }

        /// <summary>
        /// Visibility and name changes are handled first. Any other property change goes to the
        /// datablock service, which may hand back a new browsable for the member.
        /// </summary>
        private void AttributeChanged(ICoreObject dataBlock)
        {
            var changedEventArgs = this.Changeset.ChangedEventArgs;
            if (changedEventArgs?.Member == null)
            {
                return;
            }

            MemberProperty property = changedEventArgs.ChangedProperty;
            if (property == MemberProperty.Visible)
            {
                string currentValue = changedEventArgs.NewValue;
                // NewValue is compared with bool.FalseString and bool.TrueString ("False" and
                // "True") using case-sensitive Equals, so text such as "false" or "1" triggers
                // neither branch.
                if (currentValue.Equals(bool.FalseString))
                {
                    FirstLevelMemberAttributesVisibilityDisabled(dataBlock);
                }
                else if (currentValue.Equals(bool.TrueString))
                {
                    FirstLevelAttributesVisibilityEnabled(dataBlock);
                }

                return;
            }

            if (property == MemberProperty.Name)
            {
                // A rename only needs the block's own row rebuilt, not the whole grid.
                RebuildGrid(this.FindDatablocksBrowsable(dataBlock));
                return;
            }

            IBrowsable newBrowsable = null;
            // newBrowsable starts as null and is set only if the service produced a replacement
            // row for the member.
            this.m_DatablockService.ModifyMember(dataBlock, changedEventArgs.Member, ref newBrowsable);

            // For an array member that got a new browsable, only that row is rebuilt. Otherwise
            // the block row is rebuilt first and then the whole grid.
            if (newBrowsable != null && IMemberExtension.IsArray(changedEventArgs.Member))
            {
                RebuildGrid(newBrowsable);
            }
            else
            {
                RebuildGrid(this.FindDatablocksBrowsable(dataBlock));
                RebuildGrid();
            }
        }

        /// <summary>
        /// Hiding a member removes the row of its parent container through the service, then
        /// rebuilds the block row.
        /// </summary>
        private void FirstLevelMemberAttributesVisibilityDisabled(ICoreObject dataBlock)
        {
            var changedEventArgs = this.Changeset.ChangedEventArgs;
            if (changedEventArgs.Member == null)
            {
                return;
            }

            var nodeType = this.GetNodeType(dataBlock);
            // The refreshed row returned by the service is discarded; the block row is rebuilt
            // instead.
            this.m_DatablockService.RemoveMember(dataBlock, changedEventArgs.Member.Parent, nodeType, out IBrowsableRow _);

            RebuildGrid(this.FindDatablocksBrowsable(dataBlock));
        }

        private void AttributesVisibilityDisabled(ICoreObject dataBlock)
        {
            var changedEventArgs = this.Changeset.ChangedEventArgs;
            if (changedEventArgs.Member == null)
            {
                return;
            }

            var changedMember = changedEventArgs.Member;
            var memberList = changedMember?.Parent.Children;
            if (memberList == null)
            {
                return;
            }

            int index = memberList.IndexOf(changedMember) - 1;

            var nodeType = this.GetNodeType(dataBlock);
            this.m_DatablockService.RemoveMember(dataBlock, changedEventArgs.Member.Parent, nodeType, out IBrowsableRow refreshedMember);
            if (refreshedMember == null)
            {
                RebuildGrid(this.FindDatablocksBrowsable(dataBlock));
                return;
            }

            RebuildGrid(refreshedMember);
        }

        /// <summary>
        /// Returns the grid row of a data block, or null when the block's root gives no node type
        /// or no row matches.
        /// </summary>
        [SuppressMessage("Welrator.OpcUa.Rules", "SOPC0100:ForbidUseOfFuncPlcReadWrite", Justification = "Because of a wrong implementation in plcl it is necessary to search for all child elements.")]
        private IBrowsableRow FindDatablocksBrowsable(ICoreObject dataBlock)
        {
            // Unlike FindCoreObjectsNodeType, GetNodeType calls the service directly without null
            // checks.
            var nodeType = this.GetNodeType(dataBlock);
            if (nodeType == WelratorInterfaceNodeTypes.NotSpecified)
            {
                return null;
            }

            return this.FindCorrespondingRowFromDatablock(dataBlock, nodeType);
        }

        private void AttributesVisibilityEnabled(ICoreObject dataBlock)
        {
            var changedEventArgs = this.Changeset.ChangedEventArgs;
            if (changedEventArgs.Member == null)
            {
                return;
            }

            var changedMember = changedEventArgs.Member;
            var memberList = changedMember.Parent.Children;
            if (memberList == null)
            {
                return;
            }

            int index = memberList.IndexOf(changedMember) - 1;
            if (index < 0)
            {
                index = 0;
            }

            this.m_DatablockService.AddNewMember(dataBlock, changedMember, index);

            RebuildGrid();
        }

        /// <summary>
        /// Showing a member again inserts its first-level member at that member's position among
        /// its visible siblings.
        /// </summary>
        private void FirstLevelAttributesVisibilityEnabled(ICoreObject dataBlock)
        {
            var changedEventArgs = this.Changeset.ChangedEventArgs;
            if (changedEventArgs.Member == null)
            {
                return;
            }

            var changedMember = changedEventArgs.Member.FirstLevelMember;
            // If the first-level member is still not visible, nothing is added and the grid is not
            // rebuilt.
            if (!DbVisibilityChecker.IsVisible(changedMember))
            {
                return;
            }

            var memberList = changedMember?.Parent.Children;
            if (memberList == null)
            {
                return;
            }

            // The position counts only visible siblings. With siblings A (visible), B (hidden), C
            // (visible) and C shown again, the filtered list is [A, C], so the index is 1. A
            // member not found gives -1, which is clamped to 0 so it goes first.
            int index = memberList.Where(m => DbVisibilityChecker.IsVisible(m)).ToList().IndexOf(changedMember);
            if (index < 0)
            {
                index = 0;
            }

            this.m_DatablockService.AddNewMember(dataBlock, changedMember, index);

            RebuildGrid();
        }

        /// <summary>
        /// Inserts a newly added member at its visible position and rebuilds the whole grid. A
        /// negative index means the member's first-level member is hidden or has no sibling list,
        /// and then nothing is added.
        /// </summary>
        private void AttributeAdded(ICoreObject dataBlock)
        {
            var changedEventArgs = this.Changeset.AddedEventArgs;
            var memberAdded = changedEventArgs?.Member;
            if (memberAdded == null)
            {
                return;
            }

            int addedMemberIndex = GetAddedMemberIndex(memberAdded);
            if (addedMemberIndex < 0)
            {
                return;
            }

            this.m_DatablockService.AddNewMember(dataBlock, memberAdded, addedMemberIndex);

            RebuildGrid();
        }

        /// <summary>
        /// Removes the deleted member's parent container from the block's rows. The block must
        /// still have both a row and a data node.
        /// </summary>
        private void AttributeDeleted(ICoreObject dataBlock)
        {
            var nodeType = this.GetNodeType(dataBlock);
            if (nodeType == WelratorInterfaceNodeTypes.NotSpecified)
            {
                return;
            }

            IBrowsableRow dataBlockElement = this.FindCorrespondingRowFromDatablock(dataBlock, nodeType);
            if (dataBlockElement == null)
            {
                return;
            }

            // In some cases the corresponding node does not exists, because the parent members has been removed.
            if (this.FindDataNode(dataBlock, nodeType) == null)
            {
                return;
            }

            // Without a parent container the service has nothing to remove from, so the whole
            // block row is rebuilt instead.
            var deletedEventArgs = this.Changeset.DeletedEventArgs;
            if (deletedEventArgs?.ParentContainer == null)
            {
                RebuildGrid(dataBlockElement);
                return;
            }

            this.m_DatablockService.RemoveMember(dataBlock, deletedEventArgs.ParentContainer, nodeType, out IBrowsableRow refreshedMember);
            // When the service returns no refreshed row, the block row is rebuilt as a fallback.
            if (refreshedMember == null)
            {
                RebuildGrid(dataBlockElement);
                return;
            }

            RebuildGrid(refreshedMember);
        }

        #endregion ModifyMember

        #region ModifyDataBlock

        /// <summary>
        /// Serves both link deletion and object deletion. The first removed link's destination is
        /// used only to drop its mapping. The row removed is picked from the container's expanded
        /// child rows, not looked up from the deleted block.
        /// </summary>
        private void DeleteDataBlock()
        {
            IEnumerable<ILinkChange> changedLinkChange = this.Changeset.RemovedLinkedObjects;
            if (changedLinkChange == null)
            {
                return;
            }

            var deletedDataBlock = changedLinkChange.FirstOrDefault()?.LinkDestination;
            if (deletedDataBlock == null)
            {
                return;
            }

            // The change set's DataBlock is used as the container: its root gives the node type,
            // and its row is the parent from which a child row is removed.
            var containingObject = this.Changeset.DataBlock;

            var dbRoot = this.m_DatablockService.FindDatablocksRoot(containingObject);
            if (dbRoot == null)
            {
                return;
            }

            var nodeType = dbRoot.GetWelratorNodeType();
            var gridRow = this.FindCoreObjectsBrowsable(containingObject, nodeType);
            if (gridRow == null)
            {
                return;
            }

            var parent = gridRow.GetService<ISimaticInterfaceElementRow>();

            // The row to drop is the first expanded child whose core object id is null or empty.
            var rowToRemove = FindRowToRemove(parent.CurrentExpandedRows());
            parent.RemoveChild(rowToRemove);

            // The mapping key is the deleted block's id as text, scoped to this configuration.
            this.RemoveMapping(deletedDataBlock.Id.ToString());

            // Under a software units folder only that folder's row is rebuilt; anywhere else the
            // whole grid is rebuilt.
            if (this.IsSoftwareUnitFolder(nodeType))
            {
                RebuildGrid(gridRow);
            }
            else
            {
                RebuildGrid();
            }
        }

        /// <summary>
        /// Adds a new datablock and rebuilds then the grid.
        /// </summary>
        private void AddDataBlock()
        {
            IEnumerable<ILinkChange> addedLinkedObjects = this.Changeset.AddedLinkedObjects;
            // Checking the first element returns early for both a null and an empty enumeration.
            if (addedLinkedObjects?.FirstOrDefault() == null)
            {
                return; // guard clause
            }

            // Relevant blocks are keyed by name, so they are inserted in the default string order
            // of their names. SortedList.Add throws ArgumentException if two added blocks share a
            // name.
            var added = new SortedList<string, ICoreObject>();
            foreach (var datablockLink in addedLinkedObjects)
            {
                var dataBlock = datablockLink.LinkDestination;
                if (dataBlock == null || !dataBlock.IsRelevantDatablockToShow())
                {
                    // Null destinations and blocks that are not relevant to show are skipped.
                    continue;
                }

                var datablockName = dataBlock.GetName();
                added.Add(datablockName, dataBlock);
            }

            foreach (var newAddedDatablock in added)
            {
                // Each insert computes its own index from the root's data block list. The boolean
                // result is ignored, and one rebuild follows for the whole batch.
                InsertDataBlock(newAddedDatablock.Value);
            }

            RebuildGrid();
        }

        /// <summary>
        /// The path to a datablock has changed {dataBlock.Resolve("AsMap.Path.Value")}.
        /// </summary>
        private void ChangedLinkFromDataBlock()
        {
            // Only the first changed link is looked at, and a link flagged as added is ignored.
            IEnumerable<ILinkChange> changedLinkChange = this.Changeset.ChangedLinkedObjects;
            var link = changedLinkChange?.FirstOrDefault();
            if (link == null)
            {
                return;
            }

            if (link.IsAdded)
            {
                return;
            }

            var linkRemoved = link.LinkDestination;
            if (linkRemoved == null)
            {
                return;
            }

            // As in DeleteDataBlock, the change set's DataBlock serves as the container whose row
            // holds the affected child.
            var rootdataBlock = this.Changeset.DataBlock;

            var dbRoot = this.m_DatablockService.FindDatablocksRoot(rootdataBlock);
            if (dbRoot == null)
            {
                return;
            }

            var nodeType = dbRoot.GetWelratorNodeType();
            var gridRow = this.FindCoreObjectsBrowsable(rootdataBlock, nodeType);
            if (gridRow == null)
            {
                return;
            }

            var parentCollection = gridRow.GetService<ISimaticInterfaceElementRow>();

            // If no expanded child lacks a core object id, the container row is rebuilt without
            // removing anything.
            var elementToRemove = FindRowToRemove(parentCollection.CurrentExpandedRows());
            if (elementToRemove == null)
            {
                RebuildGrid(gridRow);
                return;
            }

            // A link that is not flagged removed stops here with no rebuild; only removed links
            // drop the row.
            if (!link.IsRemoved)
            {
                return;
            }

            parentCollection.RemoveChild(elementToRemove);

            RebuildGrid(gridRow);
        }

        /// <summary>
        /// Checks if the given nodeType is a SoftwareUnitFolder.
        /// </summary>
        /// <param name="nodeType">The node type which should be checked.</param>
        /// <returns>Returns true, if its a folder representing a group.</returns>
        private bool IsSoftwareUnitFolder(WelratorInterfaceNodeTypes nodeType)
        {
            if (nodeType == WelratorInterfaceNodeTypes.SoftwareUnitsFolder)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the first row whose core object id is null or empty, in enumeration order, or
        /// null if there is none.
        /// </summary>
        private static IBrowsableRow FindRowToRemove(IEnumerable<IBrowsableRow> expandedRows)
        {
            foreach (var currentExpandedRow in expandedRows)
            {
                if (string.IsNullOrEmpty(currentExpandedRow.GetCoreObjectId()))
                {
                    return currentExpandedRow;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the index of the new added datablock. The new added DBs are ordered by its name.
        /// </summary>
        /// <param name="folder">Contains the object which child nodes will be checked.</param>
        /// <param name="dataBlock">The new datablock.</param>
        /// <returns>Gets the new index for the new datablock.</returns>
        private static int GetIndexOfDatablock(ICoreObject folder, ICoreObject dataBlock)
        {
            // Gives -1 for a missing folder, block or block list, and also when IndexOf does not
            // find the block in the list.
            if (folder == null)
            {
                return -1;
            }

            if (dataBlock == null)
            {
                return -1;
            }

            var dataBlocks = folder.GetDataBlocks();
            if (dataBlocks == null)
            {
                return -1;
            }

            return dataBlocks.IndexOf(dataBlock);
        }

        /// <summary>
        /// Builds a node for the block under its parent folder's element node and inserts it at the
        /// block's position in the root's data block list. Returns false when the root, the parent
        /// element node or the created node is missing, and true once a node was created.
        /// </summary>
        private bool InsertDataBlock(ICoreObject dataBlock)
        {
            var root = this.m_DatablockService.FindDatablocksRoot(dataBlock);
            if (root == null)
            {
                return false;
            }

            // The index comes from the root's data block list, so the new row lands in the same
            // order as the model's blocks.
            int newIndex = GetIndexOfDatablock(root, dataBlock);

            var dbRootType = root.GetWelratorNodeType();

            var dataBlockParent = this.FindCoreObjectsBrowsableParent(dataBlock, dbRootType);
            ISimaticInterfaceElementRow parentWelratorTreeElement = dataBlockParent?.GetService<ISimaticInterfaceElementRow>();
            // The parent's data node must be a UaDataWelratorElementNode. Otherwise the as-cast
            // yields null and the insert is abandoned with false.
            var dataNode = dataBlockParent?.GetService<IDataNode>() as UaDataWelratorElementNode;

            var parentNode = dataNode?.ElementNode;
            if (parentNode == null)
            {
                return false;
            }

            var factory = new SimaticElementNodeFactory(this.m_ConfigurationObjectId, this.m_ServiceFactory);

            var node = factory.CreateSimaticElementNode(dataBlock, parentNode, root);
            if (node == null)
            {
                return false;
            }

            // The row is inserted only if the parent row offers ISimaticInterfaceElementRow; the
            // method still returns true if it does not.
            parentWelratorTreeElement?.InsertChild(newIndex, dataNode, node);
            var notificationService = this.m_ServiceFactory.GetService<IDatablockNotificationService>();
            // Registers the block with the datablock notification service, if one is available.
            notificationService?.AddObject(dataBlock);

            return true;
        }

        [SuppressMessage("Welrator.OpcUa.Rules", "SOPC0100:ForbidUseOfFuncPlcReadWrite", Justification = "Because of a wrong implementation in plcl it is necessary to search for all child elements.")]
        private List<IBrowsableRow> FindExpandedRowsFromDataBlock(ICoreObject dataBlock)
        {
            IBrowsableRow dataBlockElement = this.FindCorrespondingRowFromDatablock(dataBlock);
            if (dataBlockElement?.GetService<ISimaticInterfaceElementRow>() == null)
            {
                return null;
            }

            return dataBlockElement.GetService<ISimaticInterfaceElementRow>().CurrentExpandedRows();
        }

        /// <summary>
        /// Resolves the node type from the block's root first. NotSpecified means no root was
        /// found, and then the result is null.
        /// </summary>
        private IBrowsableRow FindCorrespondingRowFromDatablock(ICoreObject dataBlock)
        {
            var dataBlockRootType = this.FindCoreObjectsNodeType(dataBlock);
            if (dataBlockRootType == WelratorInterfaceNodeTypes.NotSpecified)
            {
                return null;
            }

            return this.FindCorrespondingRowFromDatablock(dataBlock, dataBlockRootType);
        }

        private IBrowsableRow FindCorrespondingRowFromDatablock(ICoreObject dataBlock, WelratorInterfaceNodeTypes nodeType)
        {
            if (dataBlock == null)
            {
                return null;
            }

            // The row is looked up through the view service provider under the given node type.
            return dataBlock.FindCorrespondingRow(this.m_ViewServiceProvider, nodeType);
        }

        /// <summary>
        /// Null when the block's row or its IDataNode service is absent.
        /// </summary>
        private IDataNode FindDataNode(ICoreObject dataBlock, WelratorInterfaceNodeTypes nodeType)
        {
            var dataBlockElement = this.FindCorrespondingRowFromDatablock(dataBlock, nodeType);
            return dataBlockElement?.GetService<IDataNode>();
        }

        private WelratorInterfaceNodeTypes FindCoreObjectsNodeType(ICoreObject coreObject)
        {
            var root = this.FindCoreObjectsRoot(coreObject);
            if (root == null)
            {
                return WelratorInterfaceNodeTypes.NotSpecified;
            }

            return root.GetWelratorNodeType();
        }

        /// <summary>
        /// Null-safe for both the object and the service, unlike GetNodeType.
        /// </summary>
        private ICoreObject FindCoreObjectsRoot(ICoreObject coreObject) => coreObject == null ? null : this.m_DatablockService?.FindDatablocksRoot(coreObject);

        private WelratorInterfaceNodeTypes GetNodeType(ICoreObject dataBlock)
        {
            var root = this.m_DatablockService.FindDatablocksRoot(dataBlock);
            if (root == null)
            {
                return WelratorInterfaceNodeTypes.NotSpecified;
            }

            return root.GetWelratorNodeType();
        }

        #endregion ModifyDataBlock

        #region Helper

        /// <summary>
        /// Removes the datablock from the local data tracking list service.
        /// </summary>
        /// <param name="dbId">The datablock id.</param>
        private void RemoveMapping(string dbId)
        {
            // Nothing is removed when the service factory offers no ILocalDataTrackingListService.
            var localService = this.m_ServiceFactory.GetService<ILocalDataTrackingListService>();
            localService?.RemoveMapping(this.m_ConfigurationObjectId, dbId);
        }

        private int GetAddedMemberIndex(IMember memberAdded)
        {
            if (memberAdded == null)
            {
                return -1;
            }

            // Visibility is tested on the first-level member, but the position is then looked up
            // for the added member itself among the visible siblings of that first-level member.
            var memberList = memberAdded.FirstLevelMember;
            if (!DbVisibilityChecker.IsVisible(memberList))
            {
                return -1;
            }

            var logicalMemberList = memberList.Parent.Children;
            if (logicalMemberList == null)
            {
                return -1;
            }

            // When the added member is nested, it is not among these siblings, so IndexOf gives -1
            // and the index becomes 0. For example, a field added inside visible struct S with
            // siblings [S, T] lands at 0.
            int index = logicalMemberList.Where(m => DbVisibilityChecker.IsVisible(m)).ToList().IndexOf(memberAdded);
            if (index < 0)
            {
                index = 0;
            }

            return index;
        }

        #endregion Helper
    }
}
