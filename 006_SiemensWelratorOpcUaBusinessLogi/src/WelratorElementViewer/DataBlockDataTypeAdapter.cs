/*
 * Shows a welrator element's DataBlockDataType as a string row in the property grid. It supplies
 * only the name, type, converter and service identity, and leaves reading the value to the base
 * class.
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
    /// <summary>
    /// Adapter for the "DataBlockDataType" property for welrator 
    /// elements.
    /// </summary>
    [UsedImplicitly]
    internal class DataBlockDataTypeAdapter : PropertyAdapterCore
    {
        public DataBlockDataTypeAdapter([NotNull] IBrowsable row, [NotNull] IDataNode node) 
            : base(row, node)
        {            
        }

        /// <summary>
        /// These no-op overrides replace the base subscribe and unsubscribe hooks, so this adapter
        /// registers no external event handlers.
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
            return "DataBlockDataType";
        }

		protected override Type GetPropertyType()
        {
            return typeof(string);
        }

        protected override Type GetServiceType()
        {
			return typeof(DataBlockDataTypeAdapter);
        }

        public override object GetService(Type serviceType)
        {
            // Answers IPropertyAdapter with itself. It offers no IPropertyValidateValue of its
            // own, so any validator comes from whatever the base returns.
            if (serviceType == typeof(IPropertyAdapter))
            {
                return this;
            }

            return base.GetService(serviceType);
        }
    }
}
