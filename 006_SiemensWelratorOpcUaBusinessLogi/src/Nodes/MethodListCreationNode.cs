using System;
using Siemens.Automation.Basics;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Utilities;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    /// <summary>
    /// Placeholder entry that offers creation of a new method list; like the read and write ones it
    /// is not deletable and reports no children.
    /// </summary>
    [NotWelratorModel]
    [PlObject(ClassIdGuid = PlObjectClassId.ClientInterfaces)]
    [WelratorProperty("TreeViewItemValue")]
    [XmlTyIdAttribute(TyId = CASTypeId.ClientInterfaces)]
    [NodeTypeStylableName(ResourceType = typeof(Automation.Basics.MultiLanguageString), ElementName = "Methodlist")]
    internal sealed class MethodListCreationNode : AbstractTreeViewNode, IMethodListCreationNode
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="nodeName">Name of the node</param>
        /// <param name="configurationObjectId">Node id</param>
        /// <param name="parent">Parent node object</param>
        public MethodListCreationNode(string nodeName, string configurationObjectId, object parent) : base(nodeName, configurationObjectId)
        {
            // Parent is kept so the entry knows which folder it belongs to.
            Parent = parent;
        }

        /// <summary>
        /// Provides name of Method list node 
        /// </summary>
        /// <returns>Node name</returns>
        public static string ReadNodeName()
        {
            return MultiLanguage.Load(() => Resources.BusinessLogic.Add_New_Methodlist).ToString();
        }

        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(MultiLanguageString))
            {
                return new MultiLanguageString(nameof(Resources.BusinessLogic.Add_New_Methodlist), typeof(Resources.BusinessLogic));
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

        public override string GetPropertyValue(string name)
        {
            if (name == "TreeViewEmptyColumn")
            {
                return String.Empty;
            }

            // Display text is the localized "add new" label for every property except the empty
            // column.
            return ReadNodeName();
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
            // Always false, so the placeholder never reports a name clash.
            return false; 
        }

        /// <summary>
        /// Reports no children even though AddNode below passes nodes on to the base list.
        /// </summary>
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
        /// Adds a node to the list
        /// </summary>
        /// <param name="node">Node to add</param>
        public void AddNode(IDataNode node)
        {
            // Unlike the read and write placeholders, this one does pass nodes on to the base
            // list.
            base.AddNode(node);
        }
    }
}
