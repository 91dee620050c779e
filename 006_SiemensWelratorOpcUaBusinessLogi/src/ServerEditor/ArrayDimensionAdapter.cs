using System;
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.DataBinding.TypeConverters;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.BusinessLogic.ServerEditor
{
    /// <summary>
    /// Adapter is the interface or bridge between the property grid and external
    /// services which should be exposed to the property grid.
    /// So the adapter is the service or the model for the property grid.
    /// </summary>
    internal class ArrayDimensionAdapter : PropertyAdapterCore, IPropertyValidateValue
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayDimensionAdapter"/> class.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="node">The node.</param>
        public ArrayDimensionAdapter(IBrowsable row, IDataNode node) 
            : base(row, node)
		{
		}

		protected override TypeConverter GetTypeConverter()
		{
			return new StringConverter();
		}

		protected override string GetPropertyName()
		{
			return "ArrayDimension";
		}

		protected override Type GetPropertyType()
		{
			return typeof(string);
		}

		protected override Type GetServiceType()
		{
			return typeof(ArrayDimensionAdapter);
		}

		public override object GetService(Type serviceType)
		{
			// Only the validation service is answered with this adapter; every other request goes
			// to the base class.
			if (serviceType == typeof(IPropertyValidateValue))
				return this;

			return base.GetService(serviceType);
		}

		/// <summary>
		/// The input value is never inspected. Every input is rejected while the node's instance
		/// has a missing reference, and the message pairs localized text with a help link.
		/// </summary>
		public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext,
								  CultureInfo cultureInfo, IErrorInfo errorInfo)
		{
			errorInfo.ErrorState = ErrorState.None;
			// Nodes that are not UaDataServerNode, or that have no instance, give null here and
			// pass validation.
			var uaInstance = (UaInstance)(m_Node as UaDataServerNode)?.UaInstance;
			if (uaInstance != null && uaInstance.IsMissingReference)
			{
				var feedbackLink = new MultiLanguageString("ServerEditor_MissingReferenceLinkName", typeof (Siemens.Welrator.OpcUa.Resources.Feedback));
				var msg = string.Format("{0} <a href=\"{1}\">{2}</a>",
						new MultiLanguageString("ServerEditor_MissingReference", typeof(Siemens.Welrator.OpcUa.Resources.Feedback)), "oh-hlp:HWCConf34/1",
						feedbackLink.ToString());

				errorInfo.ErrorState = ErrorState.Error;
				errorInfo.ErrorDescription = msg;
				return false;
			}

			// Clears any description that an earlier failed check left on the same error info.
			errorInfo.ErrorState = ErrorState.None;
			errorInfo.ErrorDescription = String.Empty;
			return true;
		}
    }
}
