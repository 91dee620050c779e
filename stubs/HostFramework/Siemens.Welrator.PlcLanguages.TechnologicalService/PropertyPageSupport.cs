// Part of the stand-in for the host framework.
using System;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.PlcLanguages.PLInterface;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    /// <summary>
    /// The property page of a call of the in-memory project: the parameters are the call's attributes
    /// (pin name = attribute name), the caller is the block holding the call, the instance DB is the
    /// data block named by the call's InstanceDB attribute.
    /// </summary>
    public class PropertyPageSupport : IPropertyPageSupport
    {
        private readonly CoreObject m_Call;
        private bool m_IsCollapsed;

        public PropertyPageSupport(CoreObject call, IWorkingContext workingContext)
        {
            m_Call = call;
            EnvironmentWorkingContext = workingContext;
        }

        public event EventHandler IsCollapsedChanged;

        public event ParameterChangedHandler ParameterChanged;

        /// <summary>The controller the call runs on.</summary>
        public ICoreObject EnvironmentTarget => m_Call.GetTarget() ?? m_Call;

        public IWorkingContext EnvironmentWorkingContext { get; }

        public ICoreObject EnvironmentCaller => m_Call.Parent;

        public ICoreObject EnvironmentInstDB => FindBlock(m_Call.GetAttribute("InstanceDB") as string);

        public bool IsEnvironmentReadOnly { get; set; }

        public bool IsCollapsed
        {
            get { return m_IsCollapsed; }
            set
            {
                m_IsCollapsed = value;
                IsCollapsedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool Activate() => true;

        public object GetValue(string parameterName) => m_Call.GetAttribute(parameterName);

        /// <summary>Writes the actual parameter of a pin and tells the page.</summary>
        public void SetValue(string parameterName, object value)
        {
            m_Call.SetAttribute(parameterName, value?.ToString());
            ParameterChanged?.Invoke(this, new ParameterChangedArgs(parameterName));
        }

        /// <summary>The ident of a pin's actual parameter: a DB ident (a reference to constant data) when it names a data block of the project.</summary>
        public IIdent GetIdent(string parameterName)
        {
            string text = m_Call.GetAttribute(parameterName) as string;
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            ICoreObject block = FindBlock(text);
            return block != null ? new Ident(text, IdentStates.ReferenceToConstantData, block) : new Ident(text, IdentStates.Undefined, null);
        }

        public IIdent GetInstanceIdent() => null;

        public IMessageCell GetMessageCell(string parameterName) => null;

        public IIntellisenseSupport GetIntellisenseSupport(string parameterName) => null;

        private ICoreObject FindBlock(string name)
        {
            CoreObject target = m_Call.GetTarget() as CoreObject;
            return string.IsNullOrEmpty(name) || target == null ? null : target.Descendants().FirstOrDefault(o => o.Name == name && o.IsTypeOf("DataBlock"));
        }
    }
}
