/*
 * Exposes a node's Description as a plain string property and validates it by length only. The
 * adapter hands itself out as the validator, and any text longer than maxLength is rejected with a
 * localized message.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.BusinessLogic.ServerEditor
{
    /// <summary>
    /// Adapter for the Description property.
    /// </summary>
    internal class DescriptionAdapter : PropertyAdapterCore, IPropertyValidateValue
    {
        #region fields

        /// <summary>
        /// The limit is in UTF-16 characters as counted by string.Length, so a text of exactly 4096
        /// still passes.
        /// </summary>
        private const int maxLength = 4096;

        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="DescriptionAdapter"/> class.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="node">The node.</param>
        public DescriptionAdapter(IBrowsable row, IDataNode node) 
            : base(row, node)
        {
        }

        protected override TypeConverter GetTypeConverter()
        {
			return new StringConverter();
        }

        protected override string GetPropertyName()
        {
			return "Description";
        }

		protected override Type GetPropertyType()
        {
			return typeof(string);
        }

        protected override Type GetServiceType()
        {
			return typeof(DescriptionAdapter);
        }

        public override object GetService(Type serviceType)
        {
			// Returning this sends the grid's validation calls to ValidateValue below.
			if (serviceType == typeof(IPropertyValidateValue))
            {
                return this;
            }

            return base.GetService(serviceType);
        }

        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, 
							      CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
			errorInfo.ErrorState = ErrorState.None;

			var descriptionText = inputValue as string;
			// Null or non-string input skips the check and is accepted. A 5000-character text
			// fails here.
			if (descriptionText != null && descriptionText.Length > maxLength)
			{
				// The localized pattern gets the limit and then the actual length, for example
				// 4096 and 5000.
				var msg = string.Format(new MultiLanguageString("ServerInterface_InvalidDescription_MaxLength", typeof(Siemens.Welrator.OpcUa.Resources.Feedback)).ToString(), maxLength, descriptionText.Length);

				errorInfo.ErrorState = ErrorState.Error;
				errorInfo.ErrorDescription = msg;
				return false;
			}

			errorInfo.ErrorState = ErrorState.None;
			errorInfo.ErrorDescription = String.Empty;
			return true;
			
        }
    }
}
