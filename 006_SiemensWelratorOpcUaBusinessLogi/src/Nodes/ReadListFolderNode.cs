/*
 * Models the fixed folder that holds write lists in the client interface tree. It shows a
 * localized label instead of its stored name and accepts only write-list children, without
 * duplicates. When CreateListHandler finds it empty, it adds a creation node. New write lists are
 * built by a list node service taken from the factory captured at construction, with this folder
 * passed in as the owner.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Utilities;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    internal class ReadListFolderNode : AbstractTreeViewNode, IReadListFolder
    {
        /// <summary>
        /// Captured once from the OPC UA service in the constructor and used by both Create
        /// overloads. It is separate from the inherited ServiceProvider property.
        /// </summary>
        private readonly IServiceFactory m_ServiceFactory;

        public ReadListFolderNode(string nodeName, string configurationObjectId, IOpcUaService opcUaService) : 
            base(nodeName, configurationObjectId)
        {
            m_ServiceFactory = opcUaService.ServiceFactory;
        }

        /// <summary>
        /// The two Create overloads differ only in the element type of the input nodes. The service
        /// fills the out handler and returns the new read list.
        /// </summary>
        IReadList IReadListFolder.Create(IReadOnlyList<ListDataNode> nodes, out IInterfaceListHandler newClientInterfaceListHandler)
        {
            IListNodeService service = m_ServiceFactory.GetService<IListNodeService>();
            return service.CreateNewReadList(nodes, this, out newClientInterfaceListHandler);
        }

        IReadList IReadListFolder.Create(IReadOnlyList<UaDataNode> nodes, out IInterfaceListHandler newClientInterfaceListHandler)
        {
            IListNodeService service = m_ServiceFactory.GetService<IListNodeService>();
            return service.CreateNewReadList(nodes, this, out newClientInterfaceListHandler);
        }

        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(MultiLanguageString))
            {
                return new MultiLanguageString(nameof(Resources.BusinessLogic.ReadLists), typeof(Resources.BusinessLogic));
            }
            return base.GetService(serviceType);
        }
        
        public static string ReadNodeName()
        {
            return MultiLanguage.Load(() => Resources.BusinessLogic.ReadLists).ToString();
        }

        /// <summary>
        /// Matches any tree node with the same ConfigurationObjectId, whatever its subclass. For
        /// example, the creation node added by CreateListHandler carries this folder's id, so it
        /// matches.
        /// </summary>
        public override bool HasCorrectSigniture(object node)
        {
            AbstractTreeViewNode treeViewNode = node as AbstractTreeViewNode;

            if (treeViewNode == null)
                return false;

            return treeViewNode.ConfigurationObjectId == this.ConfigurationObjectId;
        }

        /// <summary>
        /// The name "TreeViewEmptyColumn" yields an empty string. Every other property name yields
        /// the localized folder label, never the stored Name.
        /// </summary>
        public override string GetPropertyValue(string name)
        {
            if (name == "TreeViewEmptyColumn")
            {
                return String.Empty;
            }

            return ReadNodeName();
        }

        /// <summary>
        /// Returns this folder in both cases. The creation node is added only while HasElements
        /// reports false.
        /// </summary>
        public override IInterfaceListHandler CreateListHandler()
        {
            if (HasElements())
            {
                return this;
            }

            // Calls base.AddNode directly, so the read-list filter and the duplicate check in
            // AddNode do not apply to the creation node.
            base.AddNode(new ReadListCreationNode(ReadListCreationNode.ReadNodeName(), this.ConfigurationObjectId, this));
            return this;
        }

        public override bool HasChildren
        {
            get
            {
                return true;
            }
        }

        public override bool CheckIfNodeWithSameNameExists(string name, IInterfaceListHandler handler)
        {
            return false;
        }

        public bool IsDeleteable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Nodes that are not IReadList, and nodes that TreeNodeComparer finds already in
        /// m_InternalList, are dropped without notice.
        /// </summary>
        public void AddNode(IDataNode node)
        {
            if (!IsReadListNode(node)) return;
            
            if (TreeNodeComparer.Contains(node, m_InternalList))
                return;

            base.AddNode(node);
        }

        private bool IsReadListNode(IDataNode node)
        {
            if (!(node is IReadList)) return false;

            return true;
        }
    }
}
