using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Automation.Basics;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using System.ComponentModel;

namespace Siemens.Welrator.Evvaza.Communications
{
    public interface IWizardListElementStorage
    {
        ICoreObject CoreObject { get; }
        string Name { get; }
        bool IsNew { get; }
        bool HasUserDefinedName { get; }
    }
}
