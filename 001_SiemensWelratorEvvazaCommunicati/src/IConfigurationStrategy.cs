/*
 * Creates the wizard's list storage entries, either from a UDT with a connection point or as a new
 * entry by name, and sets the local one.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;

namespace Siemens.Welrator.Evvaza.Communications
{
    internal interface IConfigurationStrategy
    {
        void SetLocalStorage(WizardListElementStorage listElement);
        IWizardListElementStorage CreateListElementStorage(ICoreObject udt, ICoreObject connPoint);
        IWizardListElementStorage CreateListElementStorageNew(string name);
    }
}
