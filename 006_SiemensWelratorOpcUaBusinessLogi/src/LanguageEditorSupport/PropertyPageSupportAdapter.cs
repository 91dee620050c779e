using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace Siemens.Welrator.OpcUa.BusinessLogic.LanguageEditorSupport
{
    /// <summary>
    /// The property page of an OPC UA client instruction call as the instruction's data handlers
    /// see it: its operands are read and written through the host's property page support of the
    /// call.
    /// </summary>
    internal class PropertyPageSupportAdapter : IPropertyPageSupportAdapter
    {
        private readonly IPropertyPageSupport m_PropertyPageSupport;

        internal PropertyPageSupportAdapter(IPropertyPageSupport propertyPageSupport)
        {
            m_PropertyPageSupport = propertyPageSupport;
        }

        public IWorkingContext EnvironmentWorkingContext => m_PropertyPageSupport?.EnvironmentWorkingContext;

        /// <summary>The controller the call runs on.</summary>
        public ICoreObject EnvironmentTarget()
        {
            return m_PropertyPageSupport?.EnvironmentTarget as ICoreObject;
        }

        public void SetValue(string parameterName, object value)
        {
            m_PropertyPageSupport?.SetValue(parameterName, value);
        }

        public object GetValue(string parameterName)
        {
            return m_PropertyPageSupport?.GetValue(parameterName);
        }

        public IIdent GetIdent(string parameterName)
        {
            return m_PropertyPageSupport?.GetIdent(parameterName);
        }

        public void Activate()
        {
            m_PropertyPageSupport?.Activate();
        }

        public IPropertyPageSupport GetPropertyPageSupport()
        {
            return m_PropertyPageSupport;
        }
    }
}
