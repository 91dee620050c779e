using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    /// <summary>
    /// validates the data type cell of a data block row: an error when the node's data type was found
    /// wrong at the time the validator was made
    /// </summary>
    public class DataBlockDataTypeValidator : IPropertyValidateValue
    {
        private readonly bool m_HasError;

        public DataBlockDataTypeValidator(bool hasError)
        {
            m_HasError = hasError;
        }

        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            if (errorInfo != null)
            {
                errorInfo.ErrorState = m_HasError ? ErrorState.Error : ErrorState.NoError;
                errorInfo.ErrorDescription = m_HasError ? Resources.Feedback.ClientInterface_ConsistencyCheck_InvalidDataType_General : string.Empty;
            }
            return !m_HasError;
        }
    }
}
