using System;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications._CommandHandler;
using System.ComponentModel;

namespace Siemens.Welrator.Evvaza.Communications
{
    internal interface IWizardCommandHandler
    {
    }
}
