using System;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    /// <summary>
    /// Tree node for one write list; it can be dragged into editors, accepts drops of client
    /// interfaces, and can be deleted.
    /// </summary>
    [NotWelratorModel]
    [WelratorProperty("TreeViewItemValue")]
    [NodeTypeStylableName(ResourceType = typeof(Resources.MultiUI.General), ElementName = "Writelist")]
    [XmlTyIdAttribute(TyId = CASTypeId.WriteList)]
    [TreeViewNodeDragSource(NodeTypeName = DndTargetNodeTypeNames.EditorFromClientInterfaceEditor)]
    [TreeViewNodeDropTarget(NodeTypeName = DndTargetNodeTypeNames.ClientInterfaces)]
    [PlObject(PlClassType = typeof(ClientInterfaces), ClassIdGuid = PlObjectClassId.ClientInterfaces)]
    internal class WriteList : AbstractTreeViewNode, IWriteList, IInterfaceListHandler
    {
        /// <summary>
        /// Supplied by the owner to detect duplicate names; may be null, in which case no clash is
        /// reported.
        /// </summary>
        private readonly Func<string, IInterfaceListHandler, bool> m_CompareFunc;

        /// <summary>
        /// WriteList class constructor
        /// </summary>
        /// <param name="nodeName">Name of the node</param>
        /// <param name="configurationObjectId">Id of the Write List node</param>
        /// <param name="compareFunc"></param>
        public WriteList(string nodeName, string configurationObjectId, Func<string, IInterfaceListHandler, bool> compareFunc) : base(nodeName, configurationObjectId)
        {
            m_CompareFunc = compareFunc;
        }

        public override bool HasChildren
        {
            get
            {
                return false;
            }
        }

        public bool IsDeleteable
        {
            get
            {
                return true;
            }
        }

        public void AddNode(IDataNode node)
        {
        }

        /// <summary>
        /// Checks when 'node' is corresponding node
        /// </summary>
        /// <param name="node">Node object</param>
        /// <returns>'true' – corrsponding node 
        ///          'false' –not corresponding node</returns>
        public override bool HasCorrectSigniture(object node)
        {
            // Always true, so any object counts as a match for this list.
            return true;
        }

        /// <summary>
        /// Sets the value of property 'name' in node
        /// </summary>
        /// <name="name">Property name</name>
        /// <name="value">Property value</name>
        public override void SetPropertyValue(string name, object value)
        {
            // Renames through the core transaction so it can be undone, then updates linked data
            // types with the old name; the property name is ignored and value must be a string or
            // the cast throws.
            StoreCoreNodeName((string)value, RenameExistingUdts);
        }

        /// <summary>
        /// Sets the value of property 'name' in node
        /// </summary>
        /// <name="name">Property name</name>
        /// <name="value">Property value</name>
        public override void SetPropteryValueWithoutCommand(string name, object value)
        {
            // Changes only the in-memory name, with no transaction, no undo entry and no data type
            // update.
            StoreNameOnly((string)value);
        }

        /// <summary>
        /// Gets the value of property 'name' from node
        /// </summary>
        /// <name="name">Property name</name>
        /// <returns>Property value</returns>
        public override string GetPropertyValue(string name)
        {
            // The core object's name wins; the local Name is used only when the core name is null
            // or empty.
            var propertyValue = ReadCoreNodeName();

            if (string.IsNullOrEmpty(propertyValue))
            {
                propertyValue = Name;
            }

            return propertyValue;
        }

        /// <summary>
        /// Checks if the node with the same name exists in the list
        /// </summary>
        /// <param name="name"> Node name </param>
        /// <param name="handler"> List of existing nodes </param>
        /// <returns>'true' – yes, node with same name exists in the list
        ///          'false' –no node with same name exists in the list </returns>
        public override bool CheckIfNodeWithSameNameExists(string name, IInterfaceListHandler handler)
        {
            // A missing compare function counts as "no clash".
            return m_CompareFunc?.Invoke(name, handler) ?? false;
        }

        /// <summary>
        /// Called inside the rename transaction with the name before the rename so linked data
        /// types can follow the new name.
        /// </summary>
        private void RenameExistingUdts(string oldName)
        {
            var listCoreObject = ObjectFrameNavigationService.LookupCoreObject(ConfigurationObjectId);

            IUdtLinkManagerService udtLinkManager = new UdtLinkManager(ObjectFrameNavigationService, ServiceProvider.GetService<MultiUserHelper>(), listCoreObject);

            var notification = new UdtLinkNotification(this, oldName, UdtLinkNotificationType.NodeListRename);

            udtLinkManager?.HandleUdtLinkNotification(notification);
        }
    }
}
