using System;
using System.Windows.Forms;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications.WizardBase;

namespace Siemens.Welrator.Evvaza.Communications._Delegates
{
    /// <summary>
    /// Delegate that encapsulates a method to create the Display-String of 
    /// the given interface-Object.
    /// </summary>
    internal delegate string InterfaceString(ICoreObject nodeObject);
}
