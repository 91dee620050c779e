/*
 * Exposes the DataBlockDataType of a faulty server node as a string property. The node is found by
 * NodeId through the ISimaticConsistencyCheckService, which is reached from the browsable service.
 * The same lookup feeds both the property value and HasError. GetService passes HasError into a
 * new DataBlockDataTypeValidator each time validation is requested, so the lookup runs again on
 * each request.
 */
using System;
using System.ComponentModel;
using JetBrains.Annotations;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Validators;

namespace Siemens.Welrator.OpcUa.BusinessLogic.SimaticInterface
{
    /// <summary>
    ///     Datablock Data Type adapter.
    /// </summary>
    internal class DataBlockDataTypeAdapter : PropertyAdapterCore
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="DataBlockDataTypeAdapter" /> class.
        /// </summary>
        /// <param name="row">Browsable.</param>
        /// <param name="node">Node in question.</param>
        public DataBlockDataTypeAdapter([NotNull] IBrowsable row, [NotNull] IDataNode node)
            : base(row, node)
        {
        }

        /// <summary>
        ///     Gets a value indicating whether a type error exists.
        /// </summary>
        /// <value>
        ///     <c>true</c> if in case of a type error; otherwise, <c>false</c>.
        /// </value>
        public bool HasError => CheckError();

        /// <summary>
        /// Both event hooks are empty, so this adapter subscribes to no external events, and its
        /// value comes from a fresh lookup on each read.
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
            return typeof (string);
        }

        protected override Type GetServiceType()
        {
            return typeof (DataBlockDataTypeAdapter);
        }

        /// <summary>
        ///     Get service.
        /// </summary>
        /// <param name="serviceType">The service type.</param>
        /// <returns>The service object.</returns>
        public override object GetService(Type serviceType)
        {
            if (serviceType == typeof (IPropertyAdapter))
            {
                return this;
            }

            if (serviceType == typeof (IPropertyValidateValue))
            {
                // The validator receives the current HasError result as a bool copy. A validator
                // obtained before the node's type error changes keeps the old result.
                return new DataBlockDataTypeValidator(HasError);
            }
            return base.GetService(serviceType);
        }

        protected override object GetPropertyValue()
        {            
            // A null node or a null or empty NodeId gives a null property value instead of a
            // lookup.
            return FindServerNode(m_Node?.NodeId)?.DataBlockDataType;
        }

        private UaDataServerNode FindServerNode(string nodeId)
        {
            if (string.IsNullOrEmpty(nodeId))
            {
                return null;
            }

            // Each step may yield null and short-circuits the chain. The browsable comes from this
            // adapter's own GetService, which here falls through to the base class. A found node
            // that is not a UaDataServerNode also becomes null.
            return (GetService(typeof(IBrowsable)) as IBrowsable)
                ?.GetService<Services.ISimaticConsistencyCheckService>()
                ?.FindFaultyNode(nodeId) as UaDataServerNode;
        }

        private bool CheckError()
        {
            var serverNode = FindServerNode(m_Node?.NodeId);

            // When no faulty server node is found, there is no type error to report.
            if (serverNode == null)
            {
                return false;
            }

            return serverNode.HasTypeError;
        }
    }
}
