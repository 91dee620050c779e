using System;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Evvaza.Communications._Delegates
{
    /// <summary>
    /// Delegate for an additional validation of a property value.
    /// </summary>
    /// <param name="propertyValue">The value to validate.</param>
    /// <param name="errorInfo">Receives the error information.</param>
    /// <param name="validationState">The adapter whose validation state is concerned.</param>
    /// <returns>True if the value is valid.</returns>
    internal delegate bool SecondLevelValidation(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
}
