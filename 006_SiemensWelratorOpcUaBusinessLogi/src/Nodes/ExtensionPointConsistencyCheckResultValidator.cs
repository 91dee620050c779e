/*
 * Maps the consistency-check result an extension gave for a node onto a cell's error info: no
 * result or OK passes, Warning shows as a warning, and any other state shows as an error with the
 * result's message.
 */
using System.ComponentModel;
using System.Globalization;
using OpcUa.Itf.Interfaces.ClientExtension;
using OpcUa.Itf.Interfaces.ClientExtension.ConsistencyCheckExtension;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    /// <summary>
    /// validates a cell by the result an extension of another product gave for the node
    /// </summary>
    public class ExtensionPointConsistencyCheckResultValidator : IPropertyValidateValue
    {
        private readonly OpcUaNodeConsistencyCheckResult m_Result;

        public ExtensionPointConsistencyCheckResultValidator(OpcUaNodeConsistencyCheckResult result)
        {
            m_Result = result;
        }

        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            // A null result passes, but Warning is not OK, so false is returned for warnings as
            // well as errors.
            bool ok = m_Result == null || m_Result.CheckState == OpcUaCheckState.OK;
            if (errorInfo != null)
            {
                // m_Result is dereferenced only when ok is false, which implies it is non-null
                // here.
                errorInfo.ErrorState = ok ? ErrorState.NoError : m_Result.CheckState == OpcUaCheckState.Warning ? ErrorState.WarningError : ErrorState.Error;
                errorInfo.ErrorDescription = ok ? string.Empty : m_Result.Message;
            }
            return ok;
        }
    }
}
