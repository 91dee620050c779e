/*
 * Carries the core object id whose tree nodes are to be refreshed.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Notifications
{
    interface IOpcUaRefreshTreeNodesNotification : IOpcUaNotification
    {
        string CoreObjectId { get; }
    }
}
