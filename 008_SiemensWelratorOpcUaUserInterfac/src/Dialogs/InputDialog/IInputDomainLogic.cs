/*
 * Domain-logic counterpart that applies a new attribute name through ChangeAttribute.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog
{
    internal interface IInputDomainLogic
    {
        void ChangeAttribute(string newAttributeName);
    }
}
