/*
 * Public contract giving the wizard access to a property page: per-parameter values, idents,
 * message cells and Intellisense support; the environment's caller, instance DB, target and
 * working context; and events for collapse and parameter changes.
 */
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace Siemens.Welrator.Evvaza.Communications
{
    public interface IWizardPropertyPageSupport
    {
        IPropertyPageSupport PropertyPageSupport { get; }
        bool Activate();
        IIntellisenseSupport GetIntellisenseSupport(string parameterName);
        IIdent GetInstanceIdent();
        IIdent GetIdent(string parameterName);
        IMessageCell GetMessageCell(string parameterName);
        object GetValue(string parameterName);
        void SetValue(string parameterName, object value);
        bool IsEnvironmentReadOnly { get; }
        bool IsCollapsed { get; }
        ICoreObject EnvironmentCaller { get; }
        ICoreObject EnvironmentInstDb { get; }
        ICoreObject EnvironmentTarget { get; }
        IWorkingContext EnvironmentWorkingContext { get; }
        /// <summary>
        /// IsCollapsedChanged pairs with the IsCollapsed property, so listeners can follow the flag
        /// without polling it.
        /// </summary>
        event EventHandler IsCollapsedChanged;
        event ParameterChangedHandler ParameterChanged;
    }
}
