/*
 * Models the fixed folder that groups write lists in the client interface tree. Its label comes
 * from localized resources rather than from Name. Its AddNode lets in only write lists that are
 * not yet present. CreateListHandler puts a write-list creation node into the folder when it has
 * no elements. Both Create overloads hand the actual construction of a new write list to a list
 * node service resolved from the factory captured at construction.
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
    internal class WriteListFolderNode : AbstractTreeViewNode, IWriteListFolder
    {
        /// <summary>
        /// Resolved from the OPC UA service in the constructor. Both Create overloads ask it for
        /// IListNodeService.
        /// </summary>
        private readonly IServiceFactory m_ServiceFactory;

        public WriteListFolderNode(string nodeName, string configurationObjectId, IOpcUaService opcUaService) : 
            base(nodeName, configurationObjectId)
        {
            m_ServiceFactory = opcUaService.ServiceFactory;
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through IWriteListFolder. The service
        /// receives this folder and assigns the new list handler through the out parameter.
        /// </summary>
        IWriteList IWriteListFolder.Create(IReadOnlyList<ListDataNode> nodes,  out IInterfaceListHandler newClientInterfaceListHandler)
        {
            IListNodeService service = m_ServiceFactory.GetService<IListNodeService>();
            return service.CreateNewWriteList(nodes, this, out newClientInterfaceListHandler);
        }

        IWriteList IWriteListFolder.Create(IReadOnlyList<UaDataNode> nodes, out IInterfaceListHandler newClientInterfaceListHandler)
        {
            IListNodeService service = m_ServiceFactory.GetService<IListNodeService>();
            return service.CreateNewWriteList(nodes, this, out newClientInterfaceListHandler);
        }
		
		public static string ReadNodeName()
        {
            return MultiLanguage.Load(() => Resources.BusinessLogic.WriteLists).ToString();
        }
        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(MultiLanguageString))
            {
                return new MultiLanguageString(nameof(Resources.BusinessLogic.WriteLists), typeof(Resources.BusinessLogic));
            }
            return base.GetService(serviceType);
        }

        /// <summary>
        /// True for any AbstractTreeViewNode whose ConfigurationObjectId equals this folder's. A
        /// WriteListCreationNode made by CreateListHandler shares that id and therefore matches. A
        /// non-tree object gives false.
        /// </summary>
        public override bool HasCorrectSigniture(object node)
        {
            AbstractTreeViewNode treeViewNode = node as AbstractTreeViewNode;

            if (treeViewNode == null)
                return false;

            return treeViewNode.ConfigurationObjectId == this.ConfigurationObjectId;
        }
        
        public override bool CheckIfNodeWithSameNameExists(string name, IInterfaceListHandler handler)
        {
            return false; 
        }
        
        /// <summary>
        /// Only "TreeViewEmptyColumn" gives an empty string. Any other name returns the localized
        /// write-lists label.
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
        /// Either way the folder itself is returned as the list handler. An empty folder first
        /// receives one creation node.
        /// </summary>
        public override IInterfaceListHandler CreateListHandler()
        {
            if (HasElements())
            {
                return this;
            }

            // Goes through base.AddNode rather than this class's AddNode, which would apply the
            // IWriteList filter and the duplicate check to the creation node.
            base.AddNode(new WriteListCreationNode(WriteListCreationNode.ReadNodeName(), this.ConfigurationObjectId, this));
            return this;
        }

        public override bool HasChildren
        {
            get
            {
                return true;
            }
        }

        public bool IsDeleteable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Adds a new child node to the current node instance
        /// </summary>
        /// <param name="node">Newly created child node instance</param>
        public void AddNode(IDataNode node)
        {
            // A node that is not IWriteList, or that TreeNodeComparer finds in m_InternalList, is
            // ignored, so adding the same list twice leaves one entry.
            if (!IsWriteListNode(node)) return;

            if (TreeNodeComparer.Contains(node, m_InternalList))
                return;

            base.AddNode(node); 
        }

        private bool IsWriteListNode(IDataNode node)
        {
            return node is IWriteList;
        }
    }
}
