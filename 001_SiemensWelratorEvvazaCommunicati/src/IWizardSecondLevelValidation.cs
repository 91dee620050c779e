/*
 * Contract for the wizard's second validation pass over its connection fields. Each Validate
 * method takes the proposed value, an error-info object and the property adapter being validated,
 * and returns a bool. Most of them come in local and remote pairs.
 */
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Evvaza.Communications
{
    internal interface IWizardSecondLevelValidation
    {
        /// <summary>
        /// All the Validate methods share this signature, so a single delegate type fits every one
        /// of them.
        /// </summary>
        bool ValidateRemoteAddress(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        bool ValidateLocalAddress(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        bool ValidateLocalLSAP(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        bool ValidateRemoteLSAP(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        /// <summary>
        /// Protocol type and configuration mode are validated only once, with no local and remote
        /// variant.
        /// </summary>
        bool ValidateProtocolType(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        bool ValidateConfigurationMode(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        bool ValidateLocalStorage(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        bool ValidateLocalInterfaceModule(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        bool ValidateRemoteInterfaceModule(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        bool ValidateRemoteStorage(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        bool ValidateLocalPortNumber(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        bool ValidateRemotePortNumber(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        bool ValidateAsciiTsapLocal(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        bool ValidateAsciiTsapRemote(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        bool ValidateTsapIdLocal(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        bool ValidateTsapIdRemote(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        bool ValidateLocalSubnet(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        bool ValidateRemoteSubnet(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        bool ValidateConnectionIdDec_Local(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        bool ValidateConnectionIdDec_Remote(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
        /// <summary>
        /// Unlike the methods around it, IsConnectionIdInRange takes a plain int with no error info
        /// or adapter, so it serves as a bare range check.
        /// </summary>
        bool IsConnectionIdInRange(int connId);
        /// <summary>
        /// ValidationOfTsapRequired takes no input, so its answer has to come from the
        /// implementer's own state.
        /// </summary>
        bool ValidationOfTsapRequired();
        /// <summary>
        /// ValidateRemoteTarget has no local counterpart, but it uses the same three-argument form
        /// as the pairs above it.
        /// </summary>
        bool ValidateRemoteTarget(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState);
    }
}
