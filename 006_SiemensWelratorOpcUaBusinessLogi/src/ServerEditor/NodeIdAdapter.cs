/*
 * Presents a node's "NodeId" as a string property. It also answers the IPropertyValidateValue
 * service request with itself, so the editor routes input validation through ValidateValue.
 */
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using System;

namespace Siemens.Welrator.OpcUa.BusinessLogic.ServerEditor
{
    internal class NodeIdAdapter : PropertyAdapterCore, IPropertyValidateValue
    {
        public NodeIdAdapter(IBrowsable row, IDataNode node)
            : base(row, node)
        {
        }

        protected override TypeConverter GetTypeConverter()
        {
            return new StringConverter();
        }

        protected override string GetPropertyName()
        {
            return "NodeId";
        }

        protected override Type GetPropertyType()
        {
            return typeof (string);
        }
        
        protected override Type GetServiceType()
        {
            return typeof (NodeIdAdapter);
        }

        public override object GetService(Type serviceType)
        {
            // Other service types are resolved by the base adapter.
            if (serviceType == typeof (IPropertyValidateValue))
                return this;

            return base.GetService(serviceType);
        }

        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            // Every value is accepted without writing anything to errorInfo.
            return true;
        }
    }
}
