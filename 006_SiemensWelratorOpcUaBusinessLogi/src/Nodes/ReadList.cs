using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
  /// <summary>
  /// Representation of a read list for the interface component
  /// </summary>
  internal class ReadList : AbstractTreeViewNode, IReadList
  {
    /// <summary>
    /// compareFunc may be null. In that case the duplicate-name check always returns false.
    /// </summary>
    private readonly Func<string, IInterfaceListHandler, bool> m_CompareFunc;

    public ReadList(string nodeName, string configurationObjectId, Func<string, IInterfaceListHandler, bool> compareFunc) : 
      base(nodeName, configurationObjectId)
    {
      m_CompareFunc = compareFunc;
    }

    #region ITreeNode Members

    /// <summary>
    /// Every given node has a correct signature for a read list
    /// </summary>
    /// <param name="node">Node to compare with</param>
    public override bool HasCorrectSigniture(object node)
    {
      return true;
    }

    /// <summary>
    /// Indicator value for the OpcUaBrowser, if the entries have children
    /// </summary>
    public override bool HasChildren => false;

    public bool IsDeleteable => true;

    /// <summary>
    /// Deliberately empty: a read list node takes no direct children through this interface.
    /// </summary>
    public void AddNode(IDataNode node)
    {
    }

    /// <summary>
    /// The property name is ignored. The value must be a string, and the rename is passed on to
    /// linked user data types.
    /// </summary>
    public override void SetPropertyValue(string name, object value)
    {
      StoreCoreNodeName((string)value, RenameExistingUdts);
    }

    public override void SetPropteryValueWithoutCommand(string name, object value)
    {
      StoreNameOnly((string)value);
    }

    /// <summary>
    /// An empty or missing stored name falls back to the handler's Name.
    /// </summary>
    public override string GetPropertyValue(string name)
    {
      var value = ReadCoreNodeName();

      if (string.IsNullOrEmpty(value))
      {
        value = Name;
      }

      return value;
    }
    /// <summary>
    /// Function for the validation process while in edit name mode
    /// </summary>
    /// <param name="name">New name to check with</param>
    /// <param name="handler">Node listhander to compare with</param>
    public override bool CheckIfNodeWithSameNameExists(string name, IInterfaceListHandler handler)
    {
      return m_CompareFunc != null && m_CompareFunc(name, handler);
    }
    #endregion

    /// <summary>
    /// Same rename propagation as in MethodList: linked user data types are told the old list name.
    /// </summary>
    private void RenameExistingUdts(string oldName)
    {
      var configurationObject = ObjectFrameNavigationService.LookupCoreObject(ConfigurationObjectId);
      IUdtLinkManagerService udtLink = new UdtLinkManager(ObjectFrameNavigationService, ServiceProvider.GetService<MultiUserHelper>(), configurationObject);
      var changeNotification = new UdtLinkNotification(this, oldName, UdtLinkNotificationType.NodeListRename);

      udtLink?.HandleUdtLinkNotification(changeNotification);
    }
  }
}
