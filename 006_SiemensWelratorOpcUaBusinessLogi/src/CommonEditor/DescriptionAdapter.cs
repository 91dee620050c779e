/*
 * Exposes a node's "Description" as an editable string in a property grid row. Each override gives
 * the shared base adapter one fact: a StringConverter, the property name, the string type, and
 * this class as the service type.
 */
using System;
using System.ComponentModel;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;

namespace Siemens.Welrator.OpcUa.BusinessLogic.CommonEditor
{
    internal class DescriptionAdapter : PropertyAdapterCore
    {
        public DescriptionAdapter(IBrowsable row, IDataNode node)
                  : base(row, node)
        {
        }

        protected override TypeConverter GetTypeConverter()
        {
            // The converter matches the string type returned by GetPropertyType, so the value is
            // edited and shown as plain text.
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
    }
}
