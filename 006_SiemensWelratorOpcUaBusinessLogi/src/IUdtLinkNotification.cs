/*
 * Mutable payload of a UDT link event: its kind, node and list, client interface, storage block,
 * UDT, object type, core object id and the old name used for renames.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  internal interface IUdtLinkNotification
  {
    UdtLinkNotificationType NotificationType { get; set; }

    object Node { get; set; }
    IInterfaceListHandler NodeList { get; set; }
    ICoreObject ClientInterface { get; set; }
    ICoreObject StorageDb { get; set; }
    ICoreObject Udt { get; set; }
    OpcUaObjectType ObjectType { get; set; }
    string CoreObjectId { get; set; }
    string RenameOldName { get; set; }
  }
}
