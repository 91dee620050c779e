/*
 * Presents a node's data type as a string property named "Type" and adds validation. Callers set
 * the two warning flags beforehand. When asked for IPropertyValidateValue, the adapter returns
 * itself, and ValidateValue turns those flags into a warning on the supplied error info.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.BusinessLogic.CommonEditor
{
	/// <summary>
	/// Adapter class for data type attribute.
	/// </summary>
	internal class TypeAdapter : PropertyAdapterCore, IPropertyValidateValue
	{
		public TypeAdapter(IBrowsable row, IDataNode node)
			: base(row, node)
		{
		}

		protected override System.ComponentModel.TypeConverter GetTypeConverter()
		{
			return new StringConverter();
		}

		/// <summary>
		/// Set from outside and checked first in ValidateValue, so it takes precedence over
		/// IsInvalidStructure.
		/// </summary>
		public bool HasInvalidNodeTypeWarning { get; set; }

		/// <summary>
		/// Gets or sets a value indicating if this adapter property is an invalid structure
		/// </summary>
		public bool IsInvalidStructure { get; set; }

		protected override string GetPropertyName()
		{
			return "Type";
		}

		protected override System.Type GetPropertyType()
		{
			return typeof(string);
		}

		protected override System.Type GetServiceType()
		{
			return typeof(TypeAdapter);
		}

		public override object GetService(System.Type serviceType)
		{
			// Answers validation requests with this instance; other service types fall through to
			// the base class.
			if (serviceType == typeof(IPropertyValidateValue))
			{
				return this;
			}

			return base.GetService(serviceType);
		}

		#region IPropertyValidateValue Members

		public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
		{
			// Resetting first means a valid value leaves no earlier warning on the error info.
			errorInfo.ErrorState = ErrorState.NoError;

            //validation of NodeType
            if( HasInvalidNodeTypeWarning )
			{
				// If both flags are set, only this warning is reported, because this branch
				// returns first.
				errorInfo.ErrorState     = ErrorState.WarningError;
                errorInfo.ErrorDescription = Resources.Feedback.ClientInterface_ConsistencyCheck_InvalidDataType_General;

                return false;
            }

            //validation of Structure
            if(IsInvalidStructure)
            {
                //this error shall appear only for RollOut
                errorInfo.ErrorState = ErrorState.WarningError;
                errorInfo.ErrorDescription = Resources.Feedback.ClientInterface_ConsistencyCheck_InvalidStructure_Rollout;

                return false;
            }

            // With neither flag set, the value is accepted without inspecting inputValue.
            return true;
			
		}

		#endregion
	}
}
