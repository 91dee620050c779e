/*
 * Validates a property value, reporting into IErrorInfo and a property adapter.
 */
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters
{
    delegate bool SecondLevelValidation(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
}
