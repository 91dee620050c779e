/*
 * Presents a node's "Type" as a string property and flags nodes whose type is unset. ValidateValue
 * ignores the entered value and calls HasInvalidNode, which inspects m_Node. If the check finds a
 * problem, a localized unknown-node-type error is written into errorInfo. GetService returns this
 * adapter for IPropertyValidateValue.
 */
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using System;
namespace Siemens.Welrator.OpcUa.BusinessLogic.ServerEditor
{
    internal class TypeAdapter : PropertyAdapterCore, IPropertyValidateValue
    {
        public bool HasInvalidNodeTypeWarning { get; set; }

        public bool IsInvalidStructure { get; set; }

        public TypeAdapter(IBrowsable row, IDataNode node)
            : base(row, node)
        {
        }

        protected override TypeConverter GetTypeConverter()
        {
            return new StringConverter();
        }

        protected override string GetPropertyName()
        {
            return "Type";
        }

        protected override Type GetPropertyType()
        {
            return typeof (string);
        }

        protected override Type GetServiceType()
        {
            return typeof (TypeAdapter);
        }

        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof (IPropertyValidateValue))
                return this;

            return base.GetService(serviceType);
        }

        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            // The check looks only at the bound node, so it reports the same result whatever text
            // is entered.
            if (HasInvalidNode())
            {
                errorInfo.ErrorState = ErrorState.Error;
                errorInfo.ErrorDescription = Resources.Feedback.ServerEditor_UnknownNodeType;
                return false;
            }

            errorInfo.ErrorState = ErrorState.None;
            errorInfo.ErrorDescription = string.Empty;
            return true;
        }

        /// <summary>
        /// True in two cases. The first is a server node flagged as argument, variable, struct or
        /// tag whose NodeType is null or empty. The second is an argument node with an empty
        /// NodeType. For example, a variable server node with NodeType "" is invalid. A server node
        /// with none of those four flags passes even when its NodeType is empty.
        /// </summary>
        private bool HasInvalidNode()
        {
            var node = m_Node as UaDataServerNode;
            var argumentNode = m_Node as UaDataArgumentNode;
            return (node != null && ((node.IsArgument) || (node.IsVariable) || (node.IsStruct) || (node.IsTag))
                       && string.IsNullOrEmpty(node.NodeType)) || (argumentNode != null && string.IsNullOrEmpty(argumentNode.NodeType));
        }
    }
}
