/*
 * Presents a node's "DataType" as a string property and validates edits to it. The typed value is
 * not inspected. Instead, validation fails with an error when the node is a UaDataServerNode whose
 * UaInstance reports a missing reference. GetService returns this adapter for
 * IPropertyValidateValue, which is how the editor reaches ValidateValue.
 */
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Resources;
using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.ServerEditor
{
    internal class DataTypeAdapter : PropertyAdapterCore, IPropertyValidateValue
    {
        public DataTypeAdapter(IBrowsable row, IDataNode node)
            : base(row, node)
        {
        }

        protected override TypeConverter GetTypeConverter()
        {
            return new StringConverter();
        }

        protected override string GetPropertyName()
        {
            return "DataType";
        }

        protected override Type GetPropertyType()
        {
            return typeof (string);
        }

        protected override Type GetServiceType()
        {
            return typeof (DataTypeAdapter);
        }

        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof (IPropertyValidateValue))
                return this;

            return base.GetService(serviceType);
        }

        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            // Clears the incoming error state before any check runs.
            errorInfo.ErrorState = ErrorState.None;

            // Nodes of any other type, and server nodes whose UaInstance is null or not a
            // UaInstance, skip the check and pass.
            var uaDataServerNode = m_Node as UaDataServerNode;
            if (uaDataServerNode != null)
            {
                var uaInstance = uaDataServerNode.UaInstance as OpcUa.Base.Types.UaInstance;
                if (uaInstance != null)
                {
                    if (uaInstance.IsMissingReference)
                    {
                        // Builds the localized missing-reference text, followed by an HTML anchor
                        // whose text is the localized link name. The message therefore carries a
                        // clickable help reference.
                        var message = string.Format("{0} <a href=\"{1}\">{2}</a>",
                            new MultiLanguageString("ServerEditor_MissingReference", typeof(Resources.Feedback)),
                            @"oh-hlp:HWCConf34/1",
                            new MultiLanguageString("ServerEditor_MissingReferenceLinkName", typeof(Resources.Feedback)));
                        errorInfo.ErrorState = ErrorState.Error;
                        errorInfo.ErrorDescription = message;
                        return false;
                    }
                }
            }

            // Resets both the state and the description, so no text from an earlier failed
            // validation survives on success.
            errorInfo.ErrorState = ErrorState.None;
            errorInfo.ErrorDescription = string.Empty;
            return true;
        }
    }
}
