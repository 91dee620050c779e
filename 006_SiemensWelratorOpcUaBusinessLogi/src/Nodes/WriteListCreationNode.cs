using System;
using Siemens.Automation.Basics;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Utilities;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    /// <summary>
    /// Placeholder entry that offers creation of a new write list; it holds no children and cannot
    /// be deleted.
    /// </summary>
    [NotWelratorModel]
    [PlObject(ClassIdGuid = PlObjectClassId.ClientInterfaces)]
    [XmlTyIdAttribute(TyId = CASTypeId.ClientInterfaces)]
    [WelratorProperty("TreeViewItemValue")]
    [NodeTypeStylableName(ResourceType = typeof(Automation.Basics.MultiLanguageString), ElementName = "Writelist")]
    internal sealed class WriteListCreationNode : AbstractTreeViewNode, IWriteListCreationNode
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="nodeName">Name of the node</param>
        /// <param name="configurationObjectId">Node id</param>
        /// <param name="parent">Parent node object</param>
        public WriteListCreationNode(string nodeName, string configurationObjectId, object parent) : base(nodeName, configurationObjectId)
        {
            // Parent is kept so the entry knows which folder it creates lists in.
            Parent = parent;
        }

        /// <summary>
        /// Static so the label can be built without an instance, as the folder does when adding
        /// this entry.
        /// </summary>
        public static string ReadNodeName()
        {
            return MultiLanguage.Load(() => Resources.BusinessLogic.Add_New_Writelist).ToString();
        }

        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(MultiLanguageString))
            {
                return new MultiLanguageString(nameof(Resources.BusinessLogic.Add_New_Writelist), typeof(Resources.BusinessLogic));
            }
            return base.GetService(serviceType);
        }

        /// <summary>
        /// Checks when 'node' is corresponding node
        /// </summary>
        /// <param name="node">Node object</param>
        /// <returns>'true' – corrsponding node 
        ///          'false' –not corresponding node</returns>
        public override bool HasCorrectSigniture(object node)
        {
            AbstractTreeViewNode treeViewNode = node as AbstractTreeViewNode;

            if (treeViewNode == null)
                return false;

            // Match only on equal configuration object ids; null or non-tree objects never match.
            return treeViewNode.ConfigurationObjectId == this.ConfigurationObjectId;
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
            // Always false, so the placeholder never blocks a name.
            return false;
        }

        public override string GetPropertyValue(string name)
        {
            if (name == "TreeViewEmptyColumn")
            {
                return String.Empty;
            }

            // Any property other than the empty column returns the localized "add new" text.
            return ReadNodeName();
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
                return false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the creation node has been chosen to create a node/variable/folder.
        /// </summary>
        public bool IsCreationNode { get; set; }

        /// <summary>
        /// Intentionally empty: the placeholder never takes children.
        /// </summary>
        public void AddNode(IDataNode node)
        {
        }
    }
}
