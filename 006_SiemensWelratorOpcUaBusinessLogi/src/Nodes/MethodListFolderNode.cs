using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Utilities;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
  /// <summary>
  /// Representation of a method list folder for the interface component
  /// </summary>
  internal class MethodListFolderNode : AbstractTreeViewNode, IMethodListFolder
  {
    #region Fields

    private readonly IServiceFactory m_ServiceFactory;

    #endregion

    #region CRT

    /// <summary>
    /// Ctor
    /// </summary>
    public MethodListFolderNode(string nodeName, string configurationObjectId, IOpcUaService opcUaService)
      : base(nodeName, configurationObjectId)
    {
      m_ServiceFactory = opcUaService.ServiceFactory;
    }

    #endregion

    #region Create methods lists

    /// <summary>
    /// Create a method list with an existing node list
    /// </summary>
    /// <param name="nodes">Node list of the list to create</param>
    /// <param name="newClientInterfaceListHandler">out - new clientInterface node list</param>
    IMethodList IMethodListFolder.Create(IReadOnlyList<ListDataNode> nodes, out IInterfaceListHandler newClientInterfaceListHandler)
    {
      // Both Create overloads delegate to the list service, passing this folder as the parent.
      return m_ServiceFactory.GetService<IListNodeService>().CreateNewMethodList(nodes, this, out newClientInterfaceListHandler);
    }

    /// <summary>
    /// Create a method list with an existing node list
    /// </summary>
    /// <param name="nodes">Node list of the list to create</param>
    /// <param name="newClientInterfaceListHandler">out - new clientInterface node list</param>
    IMethodList IMethodListFolder.Create(IReadOnlyList<UaDataNode> nodes, out IInterfaceListHandler newClientInterfaceListHandler)
    {
      return m_ServiceFactory.GetService<IListNodeService>().CreateNewMethodList(nodes, this, out newClientInterfaceListHandler);
    }
    #endregion

    #region ITreeNode

    public override object GetService(Type serviceType)
    {
      if (serviceType == typeof(MultiLanguageString))
      {
        return new MultiLanguageString(nameof(Siemens.Welrator.OpcUa.Resources.BusinessLogic.MethodLists),
          typeof(Siemens.Welrator.OpcUa.Resources.BusinessLogic));
      }
      return base.GetService(serviceType);
    }

    /// <summary>
    /// Gets the node readable name
    /// </summary>
    public static string ReadNodeName()
    {
      return MultiLanguage.Load(() => Siemens.Welrator.OpcUa.Resources.BusinessLogic.MethodLists).ToString();
    }

    /// <summary>
    /// Check if the given node has the correct node signature
    /// </summary>
    /// <param name="node">Node to compare with</param>
    public override bool HasCorrectSigniture(object node)
    {
      // A node fits this folder only if it belongs to the same configuration object. Any
      // non-tree-view node is rejected.
      AbstractTreeViewNode abstractTreeViewNode = node as AbstractTreeViewNode;

      if (abstractTreeViewNode == null)
      {
        return false;
      }

      return (abstractTreeViewNode.ConfigurationObjectId == ConfigurationObjectId);
    }

    public override string GetPropertyValue(string name)
    {
      if (name == "TreeViewEmptyColumn")
      {
        return String.Empty;
      }
      return ReadNodeName();
    }
    /// <summary>
    /// No name compare function avaible for the method list folder
    /// </summary>
    /// <param name="name">Node to compare with</param>
    /// <param name="handler">NodeList the node should be added to</param>
    public override bool CheckIfNodeWithSameNameExists(string name, IInterfaceListHandler handler)
    {
      return false;
    }

    #region CommonInterfaceNodeListHandler

    /// <inheritdoc />
    public override IInterfaceListHandler CreateListHandler()
    {
      // Adds the creation node only once. Later calls return the existing content unchanged.
      if (HasElements())
      {
        return this;
      }

      // This calls base.AddNode directly, because the IDataNode overload below would reject the
      // creation node for not being an IMethodList.
      base.AddNode(new MethodListCreationNode(MethodListCreationNode.ReadNodeName(), ConfigurationObjectId, this));
      return this;
    }

    /// <summary>
    /// Indicator value for the OpcUaBrowser, if the entries have children
    /// </summary>
    public override bool HasChildren => true;

    public bool IsDeleteable => false;

    /// <summary>
    /// Only method lists are accepted. Other nodes and duplicates are silently dropped.
    /// </summary>
    public void AddNode(IDataNode node)
    {
      if (!IsMethodListNode(node))
      {
        return;
      }

      if (TreeNodeComparer.Contains(node, m_InternalList))
      {
        return; // When drag and drop from browser to interface, avoid adding a method list when it already exists
      }

      base.AddNode(node);
    }

    private static bool IsMethodListNode(IDataNode node)
    {
      return node is IMethodList;
    }

    #endregion
    #endregion
  }
}
