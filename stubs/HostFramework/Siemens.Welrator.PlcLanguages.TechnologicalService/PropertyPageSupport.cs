// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.Lang.IdentManager.DOLExternal;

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
            EnvironmentInstDB = instanceDb;
            m_FindObject = findObject;
            EnvironmentWorkingContext = workingContext;
        }

        public ICoreObject EnvironmentInstDB { get; }

        public IWorkingContext EnvironmentWorkingContext { get; }

        /// <summary>The controller the instance data lies on.</summary>
        public object EnvironmentTarget => EnvironmentInstDB?.GetTarget();

        public IIdent GetIdent(string paramName)
        {
            var operand = m_Call?.GetAttribute(paramName) as string;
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
        }
    }
}
