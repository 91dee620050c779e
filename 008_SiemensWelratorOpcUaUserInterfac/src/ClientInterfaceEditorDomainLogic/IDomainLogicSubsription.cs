/*
 * Lets an implementer subscribe to a client interface editor domain logic.
 */
using Siemens.Automation.Basics;

namespace Siemens.Welrator.OpcUa.UserInterface.ClientInterfaceEditorDomainLogic
{
    internal interface IDomainLogicSubsription
    {
        void Subscribe(IClientInterfaceEditorDomainLogic domainLogic);
    }
}
