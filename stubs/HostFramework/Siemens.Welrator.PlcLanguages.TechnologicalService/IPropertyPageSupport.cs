// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface IPropertyPageSupport
    {

        IIntellisenseSupport GetIntellisenseSupport(string parameterName);

        dynamic GetRequired(params object[] args);

        object EnvironmentTarget { get; }
        Siemens.Automation.Basics.IWorkingContext EnvironmentWorkingContext { get; }
        bool Activate();
        IIdent GetInstanceIdent();
        IIdent GetIdent(string paramName);
        IMessageCell GetMessageCell(string paramName);

        object GetValue(string parameterName);

        void SetValue(string parameterName, object value);
        bool IsEnvironmentReadOnly { get; }
        bool IsCollapsed { get; }
        ICoreObject EnvironmentCaller { get; }

        ICoreObject EnvironmentInstDB { get; }
        event EventHandler IsCollapsedChanged;
        event ParameterChangedHandler ParameterChanged;

    }
}
