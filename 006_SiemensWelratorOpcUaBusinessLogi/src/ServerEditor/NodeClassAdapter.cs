/*
 * Presents a node's display name ("NodeName") as a string property and enforces its length.
 * ValidateValue rejects null, empty or non-string input and anything longer than maxLength
 * characters. In each case it writes a localized error into errorInfo. GetService exposes the
 * validator through IPropertyValidateValue.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.ServerEditor
{
    internal class NodeClassAdapter : PropertyAdapterCore, IPropertyValidateValue
    {
        /// <summary>
        /// Upper bound on the name length in characters. A name of exactly 512 characters passes.
        /// </summary>
        private const int maxLength = 512;

        public NodeClassAdapter(IBrowsable row, IDataNode node)
            : base(row, node)
        {
        }

        protected override TypeConverter GetTypeConverter()
        {
            return new StringConverter();
        }

        protected override string GetPropertyName()
        {
            return "NodeName";
        }

        protected override Type GetPropertyType()
        {
            return typeof (string);
        }

        protected override Type GetServiceType()
        {
            return typeof (NodeClassAdapter);
        }

        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof (IPropertyValidateValue))
                return this;

            return base.GetService(serviceType);
        }

        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            errorInfo.ErrorState = ErrorState.None;

            // A non-string input becomes null here, so it is rejected by the same minimum-length
            // branch as an empty name.
            var newValue = inputValue as string;
            if (string.IsNullOrEmpty(newValue))
            {
                string msgMinLength = new MultiLanguageString("ServerInterface_InvalidDisplayName_MinLength", typeof(Resources.Feedback)).ToString();
                errorInfo.ErrorState = ErrorState.Error;
                errorInfo.ErrorDescription = msgMinLength;
                return false;
            }
            // The localized template receives the limit and the actual length. For a 600-character
            // name, the arguments are 512 and 600.
            if (newValue.Length > maxLength)
            {
                string msgMaxLength = string.Format(new MultiLanguageString("ServerInterface_InvalidDisplayName_MaxLength", typeof(Resources.Feedback)).ToString(),
                                                    maxLength, newValue.Length);
                errorInfo.ErrorState = ErrorState.Error;
                errorInfo.ErrorDescription = msgMaxLength;
                return false;
            }
            // Success clears the description so a previous length error is not still shown.
            errorInfo.ErrorState = ErrorState.None;
            errorInfo.ErrorDescription = string.Empty;
            return true;
        }

        public bool HasInvalidNodeIdWarning { get; set; }

        public bool IsInvalidMethod { get; set; }
    }
}
