/*
 * Shows a welrator element's Accessible property in the property grid. It turns the node's stored
 * text into a boolean by comparing the upper-cased text with "TRUE". Like the other element viewer
 * adapters, it hooks no external events and returns itself for IPropertyAdapter.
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
    internal class ElementHmiAccessibleAdatper : PropertyAdapterCore
    {
        /// <summary>
        /// The stored value is upper-cased before the comparison, so "true", "True" and "TRUE" all
        /// match.
        /// </summary>
        const string s_True = "TRUE";

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementHmiAccessibleAdatper"/> class.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="node">The node.</param>
        public ElementHmiAccessibleAdatper([NotNull] IBrowsable row, [NotNull] IDataNode node)
            : base(row, node)
        {
        }

        /// <summary>
        /// These empty overrides mean this adapter subscribes to no external events.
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
            return "Accessible";
        }

        protected override Type GetPropertyType()
        {
            return typeof(string);
        }

        protected override Type GetServiceType()
        {
            return typeof(ElementHmiAccessibleAdatper);
        }

        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof(IPropertyAdapter))
            {
                return this;
            }

            return base.GetService(serviceType);
        }
		
        /// <summary>
        /// Reads the node's raw text under PropertyName. Any other text, for example "false" or
        /// "1", gives false.
        /// </summary>
        protected override object GetPropertyValue()
        {
			return m_Node.GetPropertyValue(PropertyName).ToUpper().Equals(s_True);
        }
    }
}
