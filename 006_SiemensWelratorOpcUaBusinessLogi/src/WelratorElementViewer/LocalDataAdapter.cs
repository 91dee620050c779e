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
    /// Adapter is the interface or bridge between the property grid and external
    /// services which should be exposed to the property grid.
    /// So the adapter is the model for the property grid. A adapter is a service.
    /// </summary>
    [UsedImplicitly]
    internal class LocalDataAdapter : PropertyAdapterCore
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LocalDataAdapter"/> class.
        /// </summary>
        /// <param name="row">The <see cref="LocalDataAdapter"/> as a property grid row.</param>
        /// <param name="node">The node.</param>
        public LocalDataAdapter([NotNull] IBrowsable row, [NotNull] IDataNode node) 
            : base(row, node)
        {
        }

        protected override void SubscribeToExternalEvents()
        {
        }

        protected override void UnsubscribeFromExternalEvents()
        {
        }

        /// <summary>
        /// Replaces the base value with a MultiLanguageString. The setter discards every
        /// assignment, so edits from the grid never reach the node.
        /// </summary>
        public override object PropertyValue
        {
            get { return GetMultiStringPropertyValue(); }
            set { }
        }

		protected override TypeConverter GetTypeConverter()
        {
            // Converts the MultiLanguageString that PropertyValue returns for display.
            return new MultiLanguageStringTypeConverter();
        }

		protected override string GetPropertyName()
        {
            return "LocalData";
        }

		protected override Type GetPropertyType()
        {
			return typeof(string);
        }

        protected override Type GetServiceType()
        {
			return typeof(ServerEditor.LocalDataAdapter);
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
        /// Without a node, an empty text is shown. Otherwise the node must be a
        /// UaDataWelratorElementNode, because the cast throws InvalidCastException for any other
        /// node type.
        /// </summary>
        private MultiLanguageString GetMultiStringPropertyValue()
		{
			if (m_Node == null)
				return (MultiLanguageString)string.Empty;

			return ((UaDataWelratorElementNode)m_Node).GetMultiLanguageString(this.GetPropertyName());
		}
    }
}
