using System;
using System.Windows.Forms;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Evvaza.Communications.WizardBase;

namespace Siemens.Welrator.Evvaza.Communications._Delegates
{
    /// <summary>
    /// Delegate for the Set process of a strongly typed specialized 
    /// WizardPropertyAdapterBase
    /// </summary>
    /// <typeparam name="T">strongly typed specialized WizardPropertyAdapterBase</typeparam>
    /// <param name="adapter">strongly typed specialized 
    /// WizardPropertyAdapterBase</param>
    /// <param name="propertyValue">* value to set</param>
    internal delegate void AdapterWizardSetHandler<T>(WizardPropertyAdapterBase<T> adapter, T propertyValue);
}
