using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
    /// <summary>
    /// Delegates the second level validation calls to the selected wizard
    /// </summary>
    internal class WizardSecondLevelValidationController : IWizardSecondLevelValidation
    {
        /// <summary>
        /// Null until a wizard is selected. While it is null, every member of this controller
        /// returns false, so each field fails its check rather than passing it unchecked. Setting
        /// it swaps the active wizard for all later calls at once.
        /// </summary>
        internal IWizardSecondLevelValidation SecondLevelValidation { get; set; }

        #region IWizardSecondLevelValidation Members

        /// <summary>
        /// Validates the remote target.
        /// </summary>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="errorInfo">The error info.</param>
        /// <param name="validationState">State of the validation.</param>
        public bool ValidateRemoteTarget(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // Short-circuit evaluation means the wizard is called only when one is set. With none
            // set the result is false and errorInfo is left as it was passed in, so callers get no
            // error text for that failure.
            return SecondLevelValidation != null && SecondLevelValidation.ValidateRemoteTarget(propertyValue, errorInfo, validationState);
        }

        /// <summary>
        /// Validates the remote address.
        /// </summary>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="errorInfo">The error info.</param>
        /// <param name="validationState">State of the validation.</param>
        public bool ValidateRemoteAddress(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // Every validation member below follows this same pattern, passing its arguments
            // through unchanged. A new member added to IWizardSecondLevelValidation needs its own
            // forwarding method here with the same null guard.
            return SecondLevelValidation != null && SecondLevelValidation.ValidateRemoteAddress(propertyValue, errorInfo, validationState);
        }
        /// <summary>
        /// Validates the local address.
        /// </summary>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="errorInfo">The error info.</param>
        /// <param name="validationState">State of the validation.</param>
        public bool ValidateLocalAddress(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // Passes the local address value straight to the active wizard; with no wizard set
            // this returns false without looking at the value.
            return SecondLevelValidation != null && SecondLevelValidation.ValidateLocalAddress(propertyValue, errorInfo, validationState);
        }

        /// <summary>
        /// Validates the local LSAP.
        /// </summary>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="errorInfo">The error info.</param>
        /// <param name="validationState">State of the validation.</param>
        public bool ValidateLocalLSAP(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // The local access point value is not looked at here; without a wizard the check
            // fails.
            return SecondLevelValidation != null && SecondLevelValidation.ValidateLocalLSAP(propertyValue, errorInfo, validationState);
        }

        /// <summary>
        /// Validates the remote LSAP.
        /// </summary>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="errorInfo">The error info.</param>
        /// <param name="validationState">State of the validation.</param>
        public bool ValidateRemoteLSAP(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // The remote access point follows the same rule: the active wizard decides, and with
            // no wizard set the result is false.
            return SecondLevelValidation != null && SecondLevelValidation.ValidateRemoteLSAP(propertyValue, errorInfo, validationState);
        }

        /// <summary>
        /// Validates the type of the protocol.
        /// </summary>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="errorInfo">The error info.</param>
        /// <param name="validationState">State of the validation.</param>
        public bool ValidateProtocolType(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // The accepted protocol types depend on which wizard is active, so the result can
            // change when SecondLevelValidation is replaced.
            return SecondLevelValidation != null && SecondLevelValidation.ValidateProtocolType(propertyValue, errorInfo, validationState);
        }

        /// <summary>
        /// Validates the configuration mode.
        /// </summary>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="errorInfo">The error info.</param>
        /// <param name="validationState">State of the validation.</param>
        public bool ValidateConfigurationMode(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            return SecondLevelValidation != null && SecondLevelValidation.ValidateConfigurationMode(propertyValue, errorInfo, validationState);
        }

        /// <summary>
        /// Validates the local Storage.
        /// </summary>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="errorInfo">The error info.</param>
        /// <param name="validationState">State of the validation.</param>
        public bool ValidateLocalStorage(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // Local storage is checked only by the active wizard; with none set the result is
            // false.
            return SecondLevelValidation != null && SecondLevelValidation.ValidateLocalStorage(propertyValue, errorInfo, validationState);
        }

        /// <summary>
        /// Validates the local interface module.
        /// </summary>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="errorInfo">The error info.</param>
        /// <param name="validationState">State of the validation.</param>
        public bool ValidateLocalInterfaceModule(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            return SecondLevelValidation != null && SecondLevelValidation.ValidateLocalInterfaceModule(propertyValue, errorInfo, validationState);
        }
        /// <summary>
        /// Validates the remote interface module.
        /// </summary>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="errorInfo">The error info.</param>
        /// <param name="validationState">State of the validation.</param>
        public bool ValidateRemoteInterfaceModule(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            return SecondLevelValidation != null && SecondLevelValidation.ValidateRemoteInterfaceModule(propertyValue, errorInfo, validationState);
        }

        /// <summary>
        /// Validates the remote data storage.
        /// </summary>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="errorInfo">The error info.</param>
        /// <param name="validationState">State of the validation.</param>
        public bool ValidateRemoteStorage(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            return SecondLevelValidation != null && SecondLevelValidation.ValidateRemoteStorage(propertyValue, errorInfo, validationState);
        }

        /// <summary>
        /// Validates the local port number.
        /// </summary>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="errorInfo">The error info.</param>
        /// <param name="validationState">State of the validation.</param>
        public bool ValidateLocalPortNumber(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // No port range is enforced here. The range is whatever the active wizard accepts, and
            // without a wizard every port is rejected.
            return SecondLevelValidation != null && SecondLevelValidation.ValidateLocalPortNumber(propertyValue, errorInfo, validationState);
        }

        /// <summary>
        /// Validates the remote port number.
        /// </summary>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="errorInfo">The error info.</param>
        /// <param name="validationState">State of the validation.</param>
        public bool ValidateRemotePortNumber(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // Remote ports follow the same rule as local ports.
            return SecondLevelValidation != null && SecondLevelValidation.ValidateRemotePortNumber(propertyValue, errorInfo, validationState);
        }

        /// <summary>
        /// Validate local ascii tsap
        /// </summary>
        /// <param name="propertyValue">property value</param>
        /// <param name="errorInfo">blank error info</param>
        /// <param name="validationState">validation state</param>
        /// <returns>true if validation success, false otherwise</returns>
        public bool ValidateAsciiTsapLocal(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // errorInfo is documented as blank on entry; only the active wizard fills it.
            return SecondLevelValidation != null && SecondLevelValidation.ValidateAsciiTsapLocal(propertyValue, errorInfo, validationState);
        }
        /// <summary>
        /// Validate remote ascii tsap
        /// </summary>
        /// <param name="propertyValue">property value</param>
        /// <param name="errorInfo">blank error info</param>
        /// <param name="validationState">validation state</param>
        /// <returns>true if validation success, false otherwise</returns>
        public bool ValidateAsciiTsapRemote(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            return SecondLevelValidation != null && SecondLevelValidation.ValidateAsciiTsapRemote(propertyValue, errorInfo, validationState);
        }
        /// <summary>
        /// Validate local tsaps
        /// </summary>
        /// <param name="propertyValue">property value</param>
        /// <param name="errorInfo">blank error info</param>
        /// <param name="validationState">validation state</param>
        /// <returns>true if validation success, false otherwise</returns>
        public bool ValidateTsapIdLocal(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // Local and remote TSAP ids are forwarded to separate members, so a wizard may apply
            // different rules to each side.
            return SecondLevelValidation != null && SecondLevelValidation.ValidateTsapIdLocal(propertyValue, errorInfo, validationState);
        }
        /// <summary>
        /// Validate remote tsaps
        /// </summary>
        /// <param name="propertyValue">property value</param>
        /// <param name="errorInfo">blank error info</param>
        /// <param name="validationState">validation state</param>
        /// <returns>true if validation success, false otherwise</returns>
        public bool ValidateTsapIdRemote(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            return SecondLevelValidation != null && SecondLevelValidation.ValidateTsapIdRemote(propertyValue, errorInfo, validationState);
        }

        /// <summary>
        /// Validates the local subnet.
        /// </summary>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="errorInfo">The error info.</param>
        /// <param name="validationState">State of the validation.</param>
        public bool ValidateLocalSubnet(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // Subnet checks go to the active wizard; with no wizard set the local subnet is
            // rejected.
            return SecondLevelValidation != null && SecondLevelValidation.ValidateLocalSubnet(propertyValue, errorInfo, validationState);
        }
        /// <summary>
        /// Validates the remote subnet.
        /// </summary>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="errorInfo">The error info.</param>
        /// <param name="validationState">State of the validation.</param>
        public bool ValidateRemoteSubnet(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            return SecondLevelValidation != null && SecondLevelValidation.ValidateRemoteSubnet(propertyValue, errorInfo, validationState);
        }

        /// <summary>
        /// Validates the local connection id.
        /// </summary>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="errorInfo">The error info.</param>
        /// <param name="validationState">State of the validation.</param>
        public bool ValidateConnectionIdDec_Local(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            // The value is passed on as an object without any parsing; the active wizard
            // interprets it.
            return SecondLevelValidation != null && SecondLevelValidation.ValidateConnectionIdDec_Local(propertyValue, errorInfo, validationState);
        }
        /// <summary>
        /// Validates the remote connection id.
        /// </summary>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="errorInfo">The error info.</param>
        /// <param name="validationState">State of the validation.</param>
        public bool ValidateConnectionIdDec_Remote(object propertyValue, IErrorInfo errorInfo, IPropertyAdapter validationState)
        {
            return SecondLevelValidation != null && SecondLevelValidation.ValidateConnectionIdDec_Remote(propertyValue, errorInfo, validationState);
        }

        /// <summary>
        /// Determines whether [is connection id in range] [the specified conn id].
        /// </summary>
        /// <param name="connId">The conn id.</param>
        public bool IsConnectionIdInRange(int connId)
        {
            // With no wizard set, every connection id counts as out of range, including zero and
            // negative ids.
            return SecondLevelValidation != null && SecondLevelValidation.IsConnectionIdInRange(connId);
        }

        /// <summary>
        /// Determines whether [is validation of TSAP required].
        /// </summary>
        public bool ValidationOfTsapRequired()
        {
            // Returning false here means "not required", so with no wizard set, callers that
            // consult this skip TSAP validation. This is the opposite effect of the false returned
            // by the Validate members above.
            return SecondLevelValidation != null && SecondLevelValidation.ValidationOfTsapRequired();
        }

        #endregion
    }
}
