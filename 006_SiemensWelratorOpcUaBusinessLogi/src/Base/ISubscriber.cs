/*
 * Receives OPC UA notifications, one at a time, through Notify.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Base
{
  public interface ISubscriber
  {
    void Notify(IOpcUaNotification notification);
  }
}
