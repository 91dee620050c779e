/*
 * Node data handler with a single argument-less Notify.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  internal interface IWelratorNodeDataHandler
  {
    void Notify();
  }
}
