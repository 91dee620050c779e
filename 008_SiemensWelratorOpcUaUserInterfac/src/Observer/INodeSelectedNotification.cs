/*
 * Node selection event carrying the selected data and interface type read-only, with a settable
 * client interface id, core object id and node name.
 */
using static Siemens.Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Observer
{
    internal interface INodeSelectedNotification : IEventNotification
    {
        object Data { get; }
        string ClientInterfaceId { get; set; }
        string CoreObjectId { get; set; }
        string NodeName { get; set; }

       Types InterfaceType { get; }
    }
}
