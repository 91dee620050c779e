using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications.Utilities;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ConfigurationStrategy;
using System.ComponentModel;

namespace Siemens.Welrator.Evvaza.Communications
{
    internal interface IConfigurationStrategy
    {
        void SetLocalStorage(WizardListElementStorage listElement);
        IWizardListElementStorage CreateListElementStorage(ICoreObject udt, ICoreObject connPoint);
        IWizardListElementStorage CreateListElementStorageNew(string name);
    }
}
