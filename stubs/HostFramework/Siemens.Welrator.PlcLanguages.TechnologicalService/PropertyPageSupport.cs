// Part of the stand-in for the host framework.
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Ident = Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using System.Linq;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    /// <summary>
    /// The property page of an instruction call: the call's instance data and its parameters.
    /// A parameter's operand is the call object's attribute of that name; it is available when
    /// the project holds an object of that name.
    /// </summary>
    public class PropertyPageSupport : IPropertyPageSupport
    {
        private readonly CoreObject m_Call;
        private readonly Func<string, ICoreObject> m_FindObject;

        public PropertyPageSupport(CoreObject call, ICoreObject instanceDb, Func<string, ICoreObject> findObject, IWorkingContext workingContext)
        {
            m_Call = call;
            m_InstanceDb = instanceDb;
            m_FindObject = findObject;
            EnvironmentWorkingContext = workingContext;
        }

        private readonly ICoreObject m_InstanceDb;

        /// <summary>The instance data given, else the data block the call's InstanceDB attribute names.</summary>
        public ICoreObject EnvironmentInstDB => m_InstanceDb ?? (m_FindObject == null ? FindBlock(m_Call?.GetAttribute("InstanceDB") as string) : null);

        public IWorkingContext EnvironmentWorkingContext { get; }

        /// <summary>The controller the instance data lies on; for a page made for a call alone, the controller the call runs on.</summary>
        public object EnvironmentTarget => m_FindObject != null ? EnvironmentInstDB?.GetTarget() : m_Call.GetTarget() ?? m_Call;

        /// <summary>
        /// The operand of a parameter. For a page made for a call alone: a DB ident (a reference to constant data)
        /// when the actual parameter names a data block of the project.
        /// </summary>
        public IIdent GetIdent(string paramName)
        {
            var operand = m_Call?.GetAttribute(paramName) as string;
            if (m_FindObject == null)
            {
                if (string.IsNullOrEmpty(operand))
                {
                    return null;
                }
                ICoreObject block = FindBlock(operand);
                return block != null ? new Ident.DbIdent(operand, IdentStates.ReferenceToConstantData, block) : new Ident.Ident(operand, IdentStates.Undefined);
            }
            return operand == null ? null : new Operand(operand, m_FindObject(operand) != null);
        }

        /// <summary>No parameter carries an error message in the stand-in.</summary>
        public IMessageCell GetMessageCell(string paramName)
        {
            return null;
        }

        private class Operand : IIdent
        {
            private readonly string m_Text;

            public Operand(string text, bool available)
            {
                m_Text = text;
                IdentState = available ? Ident.IdentStates.Availability : Ident.IdentStates.NOT_EXIST;
            }

            public Ident.IdentStates IdentState { get; }

            public OperandScope Scope => OperandScope.Instance;

            public string Display() => m_Text;

        IdentStates IIdent.IdentState { get { return IdentState; } }

        public dynamic Name { get; set; }

        public IDBBlock IdentManager { get; set; }

        string IIdent.Name { get { return Name; } }
        }

        public bool IsEnvironmentReadOnly { get; set; }

        IIdent IPropertyPageSupport.GetIdent(string paramName) => GetIdent(paramName);

        public ICoreObject EnvironmentCaller => m_Call.Parent;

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

        public event EventHandler IsCollapsedChanged;

        public dynamic GetRequired(params object[] args) => default;

        public IIdent GetInstanceIdent() => null;

        public event ParameterChangedHandler ParameterChanged;

        private bool m_IsCollapsed;

        public PropertyPageSupport(CoreObject call, IWorkingContext workingContext)
        {
            m_Call = call;
            EnvironmentWorkingContext = workingContext;
        }

        public object GetValue(string parameterName) => m_Call.GetAttribute(parameterName);

        /// <summary>Writes the actual parameter of a pin and tells the page.</summary>
        public void SetValue(string parameterName, object value)
        {
            m_Call.SetAttribute(parameterName, value?.ToString());
            ParameterChanged?.Invoke(this, new ParameterChangedArgs(parameterName));
        }

        public IIntellisenseSupport GetIntellisenseSupport(string parameterName) => null;

        private ICoreObject FindBlock(string name)
        {
            CoreObject target = m_Call.GetTarget() as CoreObject;
            return string.IsNullOrEmpty(name) || target == null ? null : target.Descendants().FirstOrDefault(o => o.Name == name && o.IsTypeOf("DataBlock"));
        }
    }
}
