/*
 * Exposes a node's browse name as an editable string property through the PropertyAdapterCore
 * hooks, and answers IPropertyValidateValue requests with itself so that edits go through
 * ValidateValue. Reading the value and validating it both depend on HasMissingReference. When the
 * node is a UaDataServerNode flagged as missing a reference, the getter shows a localized
 * placeholder name and validation fails. Validation first rejects empty names and names over 512
 * characters, then applies the missing-reference check.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.SimaticInterface
{
    /// <summary>
    ///     Browse name adapter.
    /// </summary>
    internal class BrowseNameAdapter : PropertyAdapterCore, IPropertyValidateValue
    {
        /// <summary>
        /// Inclusive upper bound on browse name length: a 512-character name passes and a
        /// 513-character name fails.
        /// </summary>
        private const int maxLength = 512;
        
        /// <summary>
        ///     Initializes a new instance of the <see cref="BrowseNameAdapter" /> class.
        /// </summary>
        /// <param name="row">Browsable.</param>
        /// <param name="node">Node.</param>
        public BrowseNameAdapter([NotNull] IBrowsable row, [NotNull] IDataNode node)
            : base(row, node)
        {
        }

        protected override TypeConverter GetTypeConverter()
        {
            return new StringConverter();
        }

        protected override string GetPropertyName()
        {
            return "BrowseName";
        }

        protected override Type GetPropertyType()
        {
            return typeof (string);
        }

        protected override Type GetServiceType()
        {
            return typeof (BrowseNameAdapter);
        }

        /// <summary>
        ///     Gets property value.
        /// </summary>
        public override object PropertyValue
        {
            // Goes through EvaluatePropertyValue so that the missing-reference placeholder takes
            // precedence over the value held by the base class.
            get { return EvaluatePropertyValue(); }
        }

        /// <summary>
        ///     Gets a service.
        /// </summary>
        /// <param name="serviceType">Type of service to get.</param>
        /// <returns>Object implementing service interface.</returns>
        public override object GetService(Type serviceType)
        {
            // This instance answers only IPropertyValidateValue itself; every other service type
            // is resolved by the base class.
            if (serviceType == typeof (IPropertyValidateValue))
            {
                return this;
            }

            return base.GetService(serviceType);
        }

        /// <summary>
        ///     Validates input value.
        /// </summary>
        /// <param name="inputValue">The desired property value.</param>
        /// <param name="errorInfo">Contains the result of the validation.</param>
        /// <param name="typeContext">The <see cref="ITypeDescriptorContext" /> interface of the property to validate.</param>
        /// <param name="cultureInfo">Used for conversion of values to the value type of a property.</param>
        /// <returns>
        ///     <c>True</c> if the value is valid; otherwise, <c>false</c>.
        /// </returns>
        public bool ValidateValue(
            object inputValue,
            ITypeDescriptorContext typeContext,
            CultureInfo cultureInfo,
            IErrorInfo errorInfo)
        {
            // Resets the error info first so that a successful call leaves OK and an empty
            // description, rather than text left over from an earlier failed call.
            errorInfo.ErrorState = ErrorState.OK;
            errorInfo.ErrorDescription = string.Empty;

            // Input that is not a string, including null, skips both length checks and is tested
            // only for a missing reference.
            if (inputValue is string)
            {
                string nodeName = inputValue as string;
                // A string length is never negative, so this branch catches only the empty string.
                if (nodeName.Length <= 0)
                {
                    string validationErrorMinLength =
                        new MultiLanguageString(
                            "ServerInterface_InvalidBrowseName_MinLength",
                            typeof (Resources.Feedback)).ToString();
                    errorInfo.ErrorState = ErrorState.Error;
                    errorInfo.ErrorDescription = validationErrorMinLength;

                    return false;
                }

                if (nodeName.Length > maxLength)
                {
                    string validationErrorMaxLength =
                        string.Format(new MultiLanguageString("ServerInterface_InvalidBrowseName_MaxLength", typeof(Resources.Feedback)).ToString(), maxLength, nodeName.Length);
                    errorInfo.ErrorState = ErrorState.Error;
                    errorInfo.ErrorDescription = validationErrorMaxLength;

                    return false;
                }
            }

            // This check runs after the length checks, so an empty name reports the minimum-length
            // error even when the reference is missing. A name of valid length still fails while
            // the node lacks its reference.
            if (HasMissingReference())
            {
                string validationErrorMissingRef =
                    new MultiLanguageString("ServerEditor_MissingReferenceLinkName", typeof(Resources.Feedback)).ToString();
                errorInfo.ErrorState = ErrorState.Error;
                errorInfo.ErrorDescription = validationErrorMissingRef;

                return false;
            }           

            return true;
        }

        public bool HasInvalidNodeIdWarning { get; set; }

        public bool IsInvalidMethod { get; set; }

        #region Private methods

        private bool HasMissingReference()
        {
            // A node that is not a UaDataServerNode, including a null node, counts as having no
            // missing reference.
            if (!(m_Node is UaDataServerNode serverNode))
            {
                return false;
            }

            return serverNode.IsMissingReference;
        }

        private object EvaluatePropertyValue()
        {
            if (HasMissingReference())
            {
                // Returns the MultiLanguageString object itself, not its ToString result as the
                // validation messages use.
                return new MultiLanguageString("ServerInterfaceMissingReferenceNodeName", typeof(Resources.Feedback));
            }

            return base.PropertyValue;
        }

        #endregion
    }
}
