using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl
{
  /// <summary>
  /// Payload of one UDT link event; each constructor fills the properties its notification type uses.
  /// </summary>
  internal class UdtLinkNotification : IUdtLinkNotification
  {
    /// <summary>
    /// A UDT was created for a node list, a structured node or a method argument group.
    /// </summary>
    public UdtLinkNotification(object node, IInterfaceListHandler nodeList, ICoreObject udt, OpcUaObjectType objectType, UdtLinkNotificationType notificationType)
    {
      Node = node;
      NodeList = nodeList;
      Udt = udt;
      ObjectType = objectType;
      NotificationType = notificationType;
    }

    /// <summary>
    /// A method of a node list was renamed.
    /// </summary>
    public UdtLinkNotification(object node, IInterfaceListHandler nodeList, string oldName, UdtLinkNotificationType notificationType)
    {
      Node = node;
      NodeList = nodeList;
      RenameOldName = oldName;
      NotificationType = notificationType;
    }

    /// <summary>
    /// A node list was renamed.
    /// </summary>
    public UdtLinkNotification(IInterfaceListHandler nodeList, string oldName, UdtLinkNotificationType notificationType)
    {
      NodeList = nodeList;
      RenameOldName = oldName;
      NotificationType = notificationType;
    }

    /// <summary>
    /// A client interface was renamed; its configuration and storage data blocks follow.
    /// </summary>
    public UdtLinkNotification(ICoreObject clientInterface, ICoreObject configDb, ICoreObject storageDb, string oldName, UdtLinkNotificationType notificationType)
    {
      ClientInterface = clientInterface;
      ConfigDb = configDb;
      StorageDb = storageDb;
      CoreObjectId = clientInterface?.Id?.ToString();
      RenameOldName = oldName;
      NotificationType = notificationType;
    }

    public UdtLinkNotificationType NotificationType { get; set; }

    public object Node { get; set; }

    public IInterfaceListHandler NodeList { get; set; }

    public ICoreObject ClientInterface { get; set; }

    /// <summary>
    /// the configuration data block of the renamed client interface
    /// </summary>
    public ICoreObject ConfigDb { get; set; }

    public ICoreObject StorageDb { get; set; }

    public ICoreObject Udt { get; set; }

    public OpcUaObjectType ObjectType { get; set; }

    public string CoreObjectId { get; set; }

    public string RenameOldName { get; set; }
  }
}
