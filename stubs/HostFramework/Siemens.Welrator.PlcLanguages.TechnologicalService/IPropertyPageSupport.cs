// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.PlcLanguages.PLInterface;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    /// <summary>The property page of a call: its parameters and the objects around it.</summary>
    public interface IPropertyPageSupport
    {
        ICoreObject EnvironmentTarget { get; }
        IWorkingContext EnvironmentWorkingContext { get; }
        ICoreObject EnvironmentCaller { get; }
        ICoreObject EnvironmentInstDB { get; }
        bool IsEnvironmentReadOnly { get; }
        bool IsCollapsed { get; }
        event EventHandler IsCollapsedChanged;
        event ParameterChangedHandler ParameterChanged;
        bool Activate();
        object GetValue(string parameterName);
        void SetValue(string parameterName, object value);
        IIdent GetIdent(string parameterName);
        IIdent GetInstanceIdent();
        IMessageCell GetMessageCell(string parameterName);
        IIntellisenseSupport GetIntellisenseSupport(string parameterName);
    }
}
