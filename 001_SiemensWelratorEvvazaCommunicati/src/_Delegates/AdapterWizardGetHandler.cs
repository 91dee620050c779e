using System;
using System.Windows.Forms;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Evvaza.Communications.WizardBase;

namespace Siemens.Welrator.Evvaza.Communications._Delegates
{
    /// <summary>
    /// Delegate for the Get process of a strongly typed specialized 
    /// WizardPropertyAdapterBase
    /// </summary>
    /// <typeparam name="T">strongly typed specialized WizardPropertyAdapterBase</typeparam>
    /// <param name="adapter">strongly typed specialized 
    /// WizardPropertyAdapterBase</param>
    /// <returns>Value of PropertyAdapter<T></returns>
    internal delegate T AdapterWizardGetHandler<T>(WizardPropertyAdapterBase<T> adapter);
}
