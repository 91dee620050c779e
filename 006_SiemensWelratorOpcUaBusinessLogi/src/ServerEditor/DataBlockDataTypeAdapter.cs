/*
 * Exposes a node's DataBlockDataType to the property grid using the server consistency check. Both
 * the shown value and the error flag come from the node that the check service reports as faulty
 * for the row node's id. Validation fails on non-string input or when that node has a type error,
 * and the grid gets a validator built from the error flag.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.DataBinding.TypeConverters;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.TypeConverters;
using Siemens.Welrator.OpcUa.BusinessLogic.Validators;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.BusinessLogic.ServerEditor
{
    /// <summary>
    /// Adapter for the "DataBlockDataType" property.
    /// </summary>
    internal class DataBlockDataTypeAdapter : PropertyAdapterCore
    {
        public DataBlockDataTypeAdapter(IBrowsable row, IDataNode node) 
            : base(row, node)
        {            
        }

        /// <summary>
        /// Each read runs a fresh consistency-service lookup, so the flag follows the latest check
        /// result.
        /// </summary>
        public bool HasError
        {
            get { return CheckError(); }
        }

        /// <summary>
        /// Validate the inputValue.
        /// </summary>
        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext,
                                  CultureInfo cultureInfo,
                                  IErrorInfo errorInfo)
        {
            errorInfo.ErrorState = ErrorState.None;

            var inputStringValue = inputValue as string;
            // Non-string input, including null, is rejected without setting an error state or
            // description.
            if (inputStringValue == null)
            {
                return false;
            }

            if (HasError)
            {
                errorInfo.ErrorState = ErrorState.Error;
                errorInfo.ErrorDescription = Resources.BusinessLogic.Error_DataTypeDoesNotMatch;
                return false;
            }

            return true;
        }

        protected override object GetPropertyValue()
        {
            // Null unless the consistency service returns a UaDataServerNode for this node id, so
            // a node that is not reported as faulty shows no value.
            return FindServerNode(m_Node?.NodeId)?.DataBlockDataType;
        }

        protected override TypeConverter GetTypeConverter()
        {
            return new OpcUaStringConverter();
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
            if (serviceType == typeof(IPropertyValidateValue))
            {
                // The validator gets HasError as a bool at the time of this call. A later change
                // in the check result reaches only validators created after it.
                return new DataBlockDataTypeValidator(HasError);
            }

            return base.GetService(serviceType);
        }

        private UaDataServerNode FindServerNode(string nodeId)
        {
            if (string.IsNullOrEmpty(nodeId)) { return null; }

            // Goes through this adapter's own GetService, which passes IBrowsable requests on to
            // the base class.
            var browsable = GetService(typeof(IBrowsable)) as IBrowsable;

            // Any missing link in the chain gives null: no browsable, no service, no match, or a
            // node of another type.
            return browsable?.GetService<IServerConsistencyCheckService>()?
                                 .FindFaultyNode(nodeId) as UaDataServerNode;
        }

        private bool CheckError()
        {
            var serverNode = FindServerNode(m_Node?.NodeId);
            return serverNode != null
                   && serverNode.HasTypeError;
        }
    }
}
