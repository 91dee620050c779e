/*
 * Gives a language editor's property page access to its environment: the working context and
 * target core object, and the value and IIdent of a parameter looked up by name. It also declares
 * activation and access to the property page support object.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace Siemens.Welrator.OpcUa.BusinessLogic.LanguageEditorSupport
{
    interface IPropertyPageSupportAdapter
    {
        IWorkingContext EnvironmentWorkingContext { get; }
        ICoreObject EnvironmentTarget();

        void SetValue(string parameterName, object value);
        object GetValue(string parameterName);
        IIdent GetIdent(string parameterName);
        void Activate();
        IPropertyPageSupport GetPropertyPageSupport();
    }
}
