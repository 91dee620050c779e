/*
 * Keeps the grid's technology-object rows in step with model-change notifications. OnModelChange
 * wraps the change set in a ChangesetReader held in Changeset, which every later step reads, and
 * then dispatches on the change type. An addition finds the first reported object not yet in the
 * folder and inserts a row for it, and an undo/redo delete rebuilds the whole Folder. An attribute
 * change removes, inserts or refreshes a row, depending on whether the object is HMI-accessible
 * and already has a row. Each successful insert also registers the object with the data block
 * notification service, and every path that changes rows ends in a grid rebuild.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.New.Models;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;
using Siemens.Welrator.OpcUa.BusinessLogic.View;
using Siemens.Welrator.PlcLanguages.DataBlocks.PlcOPCStateMapping;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface.Supporting;
using Siemens.Welrator.PlcLanguages.Public.BlockInterfaceExtensions;
using Siemens.Welrator.PlcLanguages.Public.InstructionInterface.WelratorMlLibDescriptor;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Handler
{
    /// <summary>
    /// Notification handler for technology object read operations
    /// </summary>
    internal class TechnologyObjectNotificationsForReadOps : CommonWelratorNotificationHandler
    {
        /// <summary>
        /// Folder name passed to CoreObjectService.FindRoot to locate the container that holds a
        /// technology object; FindCoreObjectsRoot and InsertTechnologyObject both search with it.
        /// </summary>
        private const string s_FolderName = "TechnologicalParamFolder";

        #region Constructor

        public TechnologyObjectNotificationsForReadOps(string configurationObjectId, 
            IServiceProvider viewServiceProvider, 
            IOpcUaService opcUaService, 
            WelratorInterfaceNodeTypes nodeType, IGridService gridService)
            : base(configurationObjectId, 
                 opcUaService?.ServiceFactory,
                 viewServiceProvider, 
                 nodeType, 
                 gridService)
        {
        }

        #endregion

        /// <summary>
        /// Undo/redo deletes are recognised by the change set's ModelChangeType, which
        /// UpdateTechnologyObject reads.
        /// </summary>
        public override void OnModelChange(Dictionary<string, object> changeSet, bool fromUndoRedo)
        {
            UpdateModel(changeSet);
        }

        /// <summary>
        /// Returns the root found under the TechnologicalParamFolder name; FindCoreObjectsNodeType
        /// maps a null result to NotSpecified, and the add and remove paths stop on that.
        /// </summary>
        public ICoreObject FindCoreObjectsRoot(ICoreObject coreObject)
        {
            return CoreObjectService.FindRoot(coreObject, s_FolderName);
        }

        #region Private methods

        private void UpdateModel(IDictionary<string, object> changeSet)
        {
            // Changeset must be replaced before dispatch, because the helpers read the current
            // change from this property rather than from parameters.
            Changeset = new ChangesetReader(changeSet);
            UpdateTechnologyObject(changeSet);
        }

        private void UpdateTechnologyObject(IDictionary<string, object> changeSet)
        {
            ModelChangeTypes modelChangeType = Changeset.ModelChangeType;
            // Only Added, UndoRedoDelete and AttributeChanged are handled; any other change type
            // leaves the grid untouched.
            switch (modelChangeType)
            {
                case ModelChangeTypes.Added:
                    AddTechnologieObject();
                    break;
                case ModelChangeTypes.UndoRedoDelete:
                    UndoRedoDeleteTechnologyObject(changeSet);
                    break;

                case ModelChangeTypes.AttributeChanged:
                     AddOrChangeAttributeFromTechnologyObject();
                    break;
            }
        }

        /// <summary>
        /// Stops quietly at the first lookup that fails: an unknown node type, no parent row, or no
        /// row for the object. Only when all three succeed is the row detached from its parent and
        /// the grid rebuilt.
        /// </summary>
        private void RemoveObjectFromGrid(ICoreObject technologyObject)
        {
            WelratorInterfaceNodeTypes coreObjectsNodeType = FindCoreObjectsNodeType(technologyObject);
            if (coreObjectsNodeType == WelratorInterfaceNodeTypes.NotSpecified)
            {
                return;
            }
            IBrowsableRow coreObjectsParent = FindCoreObjectsBrowsableParent(technologyObject, coreObjectsNodeType);
            if (coreObjectsParent == null)
            {
                return;
            }
            IBrowsableRow rowForDataBlock = FindCorrespondingRowFromTechnologyObject(technologyObject, coreObjectsNodeType);
            if (rowForDataBlock == null)
            {
                return;
            }
            coreObjectsParent.GetService<ISimaticInterfaceElementRow>().RemoveChild(rowForDataBlock);
            RebuildGrid();
        }

        /// <summary>
        /// Rebuilds even when InsertTechnologyObject returned early, since the insert reports no
        /// status.
        /// </summary>
        private void AddObjectToGrid(ICoreObject technologyObject)
        {
            InsertTechnologyObject(technologyObject);
            RebuildGrid();
        }

        /// <summary>
        /// The object's container drives both the insert position, taken from the container's
        /// technology-object list, and the node type used to find the parent row.
        /// </summary>
        private void InsertTechnologyObject(ICoreObject technologyObject)
        {
            var container = CoreObjectService.FindRoot(technologyObject, s_FolderName);
            if (container == null)
            {
                return;
            }
            // Is -1 when the object is missing from the container's list; the value goes to
            // InsertChild unchanged.
            int index = GetIndexOfTechnologyObject(container, technologyObject);
            var elementNodes = container.GetWelratorNodeType();
            var parentRow = FindCoreObjectsBrowsableParent(technologyObject, elementNodes);
            // The parent row has to expose both the element-row service and a
            // UaDataWelratorElementNode. Without the data node's ElementNode nothing is inserted,
            // and the notification service is not told either.
            var technologyObjectFolder = parentRow?.GetService<ISimaticInterfaceElementRow>();
            var dataNode = parentRow?.GetService<IDataNode>() as UaDataWelratorElementNode;
            var elementNode = dataNode?.ElementNode;
            if (elementNode == null)
            {
                return;
            }

            // A new factory is built for each insert from the configuration id and service factory
            // held by the base handler.
            var nodeFactory = new SimaticElementNodeFactory(m_ConfigurationObjectId, m_ServiceFactory);
            var node = nodeFactory.CreateSimaticElementNode(technologyObject, elementNode, container);
            if (node == null)
            {
                return;
            }

            technologyObjectFolder?.InsertChild(index, dataNode, node);


            // Registration runs once a node was created, even when the parent row had no
            // element-row service and nothing was inserted.
            m_ServiceFactory.GetService<IDatablockNotificationService>()?.AddObject(technologyObject);
        }

        private void AddOrChangeAttributeFromTechnologyObject()
        {
            // Read from the change set, so this method depends on UpdateModel having set Changeset
            // first.
            ICoreObject technologyObject = Changeset.TechnologyObject;
            if (technologyObject == null)
            {
                return;
            }
            // Objects that are not HMI-accessible are taken out of the grid, and accessible ones
            // are inserted. An accessible object that already has a row only triggers a rebuild.
            if (!technologyObject.IsTOHmiAccessable())
            {
                RemoveObjectFromGrid(technologyObject);
            }
            else  
            {
                
                // The existing-row check searches with the node type of the object's own root,
                // which is NotSpecified when that root cannot be found.
                if (FindCorrespondingRowFromTechnologyObject(technologyObject, FindCoreObjectsNodeType(technologyObject)) == null)
                {
                    AddObjectToGrid(technologyObject);
                }
                else
                {
                    RebuildGrid();
                }    
            }
        }

        /// <summary>
        /// Rebuilds the whole Folder instead of locating individual rows, so rows match the model
        /// again after the undo or redo.
        /// </summary>
        private void UndoRedoDeleteTechnologyObject(IDictionary<string, object> changeSet)
        {
            RebuildGrid(Folder);
            return;
        }

        /// <summary>
        /// When technology objects are deleted, the folder is refilled and the grid is rebuilt.
        /// </summary>
        private void DeleteTechnologieObject(IReadOnlyDictionary<string, object> changeSet)
        {
            // Both keys must be present and the list must be a List<ICoreObject>; otherwise
            // nothing is disposed or rebuilt.
            if (!changeSet.ContainsKey(NotificationSet.Action))
            {
                return;
            }

            if (!changeSet.ContainsKey(NotificationSet.TechnologieObjects))
            {
                return;
            }

            var technologyObjects = changeSet[NotificationSet.TechnologieObjects] as List<ICoreObject>;
            if (technologyObjects == null)
            {
                return;
            }

            ISimaticInterfaceElementRow elementFolder = FindElemenFolder();
            UaDataWelratorElementNode rootNode = GetFoldersDataNode() as UaDataWelratorElementNode;
            var nodeFactory = CreateNodeFactory();
            var technologyObjectFolder = FindTechnologyObjectFolder()?.GetService<ICoreObject>();
            var node = rootNode?.ElementNode;

            // Advances only for objects the factory turned into nodes, so skipped objects leave no
            // gaps. Example: with three objects where the second yields null, rows land at
            // positions 0 and 1.
            int insertCount = 0;

            // The existing children are disposed before the refill, so the folder then holds only
            // nodes built from this list.
            if (elementFolder != null)
            {
                elementFolder.DisposeCollection();                
            }

            foreach (var changedDb in technologyObjects)
            {
                var element = nodeFactory.CreateSimaticElementNode(changedDb, node, technologyObjectFolder);
                if (element != null)
                {
                    elementFolder?.InsertChild(insertCount, rootNode, element);
                    insertCount++;
                }
            }

            RebuildGrid(Folder);
        }

        private void AddTechnologieObject()
        {
            int index;
            // index is the object's position in the change set's list of added objects, not in the
            // folder.
            ICoreObject technologyObject = FindObjectToAdd(out index);
            if (technologyObject == null)
            {
                return;
            }
            var elementNodes = FindCoreObjectsNodeType(technologyObject);
            if (elementNodes == WelratorInterfaceNodeTypes.NotSpecified)
            {
                return;
            }
            // Looked up before the insert and later passed to RebuildGrid; it can be null when the
            // object had no row yet.
            IBrowsableRow rowChanged = FindCorrespondingRowFromTechnologyObject(technologyObject, elementNodes);

            // FindFolder's result must implement IServiceProvider. It supplies both the
            // element-row service used for inserting and the data node whose ElementNode parents
            // the new node.
            IServiceProvider folder = (IServiceProvider)FindFolder(WelratorInterfaceNodeTypes.TechnologyObjectFolder);
            ISimaticInterfaceElementRow elementNodeRow = folder.GetService(typeof(ISimaticInterfaceElementRow)) as ISimaticInterfaceElementRow;
            UaDataWelratorElementNode dataNode = folder.GetService(typeof(IDataNode)) as UaDataWelratorElementNode;
            var container = FindTechnologyObjectFolder()?.GetService<ICoreObject>();
            var elementNode = dataNode?.ElementNode;

            var nodeFacotry = CreateNodeFactory();
            var node = nodeFacotry.CreateSimaticElementNode(technologyObject, elementNode, container);
            if (node == null)
            {
                return;
            }

            // Without an element-row service no row is inserted, yet the object is still
            // registered and the grid is rebuilt.
            if (elementNodeRow != null)
            {
                elementNodeRow.InsertChild(index, dataNode, node);
            }


            m_ServiceFactory.GetService<IDatablockNotificationService>()?.AddObject(technologyObject);

            RebuildGrid(rowChanged);
        }

        private IBrowsable FindTechnologyObjectFolder()
        {
            // Returns null when there is no service factory or parser service; otherwise the
            // parser looks up the folder for this configuration object id.
            var service = m_ServiceFactory?.GetService<IStructureItemParserService>();
            if (service == null)
            {
                return null;
            }
            return service.FindTechnologieObjectsFolder(m_ConfigurationObjectId);
        }

        /// <summary>
        /// In Technology Folder, TOs get added by Notification action ResourceAdded
        /// which is called once per added TO.
        /// Thus we need to find the newly added TO as it is not presented in the notification itself.
        /// </summary>
        private ICoreObject FindObjectToAdd(out int index)
        {
            // Stays -1 whenever no object is returned.
            index = -1;
            List<ICoreObject> addedTOs = Changeset.TechnologyCoreObjects;
            if (addedTOs == null)
            {
                return null;
            }

            var technologieObjects = GetChildrenOfFolder(WelratorInterfaceNodeTypes.TechnologyObjectFolder);
            if (technologieObjects == null)
            {
                return null;
            }

            // Picks the first object in the change set that has no element among the folder's
            // current children. Example: for a list A, B, C where A and B already exist, C is
            // returned with index 2.
            ICoreObject firstObject = addedTOs.FirstOrDefault(dataBlock => !SimaticElementsNodeService.DoesElementExist(technologieObjects, dataBlock));
            if (firstObject != null)
            {
                index = addedTOs.IndexOf(firstObject);
            }
            return firstObject;
        }

        private IBrowsableRow FindCorrespondingRowFromTechnologyObject(ICoreObject technologyObject, WelratorInterfaceNodeTypes nodeType)
        {
            // Null input yields null; otherwise the row is searched through the view service
            // provider for the given node type.
            if (technologyObject == null)
            {
                return null;
            }

            return technologyObject.FindCorrespondingRow(m_ViewServiceProvider, nodeType);
        }

        private void RemoveTechnologyObjectFromGrid(ICoreObject technologyObject)
        {
            // Follows the same three lookups as RemoveObjectFromGrid and stops at the first that
            // finds nothing before detaching the row and rebuilding.
            WelratorInterfaceNodeTypes coreObjectsNodeType = this.FindCoreObjectsNodeType(technologyObject);
            if (coreObjectsNodeType == WelratorInterfaceNodeTypes.NotSpecified)
            {
                return;
            }

            IBrowsableRow coreObjectsParent = this.FindCoreObjectsBrowsableParent(technologyObject, coreObjectsNodeType);
            if (coreObjectsParent == null)
            {
                return;
            }

            IBrowsableRow rowForTechnologyObject = this.FindCorrespondingRowFromTechnologyObject(technologyObject, coreObjectsNodeType);
            if (rowForTechnologyObject == null)
            {
                return;
            }
            coreObjectsParent.GetService<ISimaticInterfaceElementRow>().RemoveChild(rowForTechnologyObject);
            RebuildGrid();
        }

        private WelratorInterfaceNodeTypes FindCoreObjectsNodeType(ICoreObject coreObject)
        {
            // Resolves the node type from the object's TechnologicalParamFolder root and returns
            // NotSpecified when no root exists; callers use that value to abort.
            ICoreObject technologyParamAndReadWriteFolderRoot = FindCoreObjectsRoot(coreObject);
            if (technologyParamAndReadWriteFolderRoot == null)
            {
                return WelratorInterfaceNodeTypes.NotSpecified;
            }

            return technologyParamAndReadWriteFolderRoot.GetWelratorNodeType();
        }

        static int GetIndexOfTechnologyObject(ICoreObject folder, ICoreObject technologyObject)
        {
            // Returns -1 for a null folder, a null object, a folder with no technology-object
            // list, or an object missing from that list; otherwise returns the zero-based
            // position.
            if (folder == null)
            {
                return -1;
            }
            if (technologyObject == null)
            {
                return -1;
            }
            var technologieObjects = folder.GetTechnologieObjects();
            if (technologieObjects == null)
            {
                return -1;
            }

            return technologieObjects.IndexOf(technologyObject);
        }

        /// <summary>
        /// Set on each notification and read by the change-type dispatch and by every helper that
        /// needs the current change.
        /// </summary>
        private ChangesetReader Changeset { get; set; }
        #endregion

    }
}
