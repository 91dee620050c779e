/*
 * Result of a list node operation: the list handler, an untyped list node and its core object id.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
  internal interface IListNodeServiceResult
  {
    IInterfaceListHandler ClientInterfaceListHandler { get; }
    object ListNode { get; }
    string CoreObjectId { get; }
  }
}
