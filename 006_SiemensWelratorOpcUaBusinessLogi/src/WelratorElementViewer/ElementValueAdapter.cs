/*
 * Shows a welrator element's Value as a plain string row. It overrides only the name, type,
 * converter and service identity, so reading the value stays with the base class.
 */
using System;
using System.ComponentModel;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.DataBinding.TypeConverters;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using JetBrains.Annotations;

namespace Siemens.Welrator.OpcUa.BusinessLogic.WelratorElementViewer
{
    [UsedImplicitly]
    internal class ElementValueAdapter : PropertyAdapterCore
    {
        public ElementValueAdapter([NotNull] IBrowsable row, [NotNull] IDataNode node) 
            : base(row, node)
        {         
        }

        /// <summary>
        /// Left empty, so no external event handlers are attached or detached for this row.
        /// </summary>
        protected override void SubscribeToExternalEvents()
        {
        }

        protected override void UnsubscribeFromExternalEvents()
        {
        }

        protected override TypeConverter GetTypeConverter()
        {
            return new StringConverter();
        }

        protected override string GetPropertyName()
        {
            return "Value";
        }

		protected override Type GetPropertyType()
        {
			return typeof(string);
        }

        protected override Type GetServiceType()
        {
			return typeof(ElementValueAdapter);
        }

        public override object GetService(Type serviceType)
        {
            // Returns itself for IPropertyAdapter and passes every other service type, including
            // any validator, to the base class.
            if (serviceType == typeof(IPropertyAdapter))
            {
                return this;
            }

            return base.GetService(serviceType);
        }
    }
}
