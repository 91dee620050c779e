/*
 * Lets an implementer subscribe to a server interface editor domain logic, passed as an untyped
 * object.
 */
using Siemens.Welrator.OpcUa.UserInterface.ServerInterfaceEditorDomainLogic;

namespace Siemens.Welrator.OpcUa.UserInterface.ServerInterfaceEditorDomainLogic
{
    /// <summary>
    ///   Used for events.
    /// </summary>
    internal interface IServerDomainLogicSubscription 
    {
        void Subscribe(object domainLogic);
    }
}
