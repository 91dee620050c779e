using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.TypeConverters;
using Siemens.Welrator.OpcUa.BusinessLogic.Validators;
using System;
using System.ComponentModel;

namespace Siemens.Welrator.OpcUa.BusinessLogic.ServerEditor
{
    /// <summary>
    /// Class for Local data mask
    /// Description: local data is an optional part of OPC UA nodeid, which is connected with access level
    /// </summary>
    [TypeConverter(typeof(OpcUaStringConverter))]
    internal class LocalDataAdapter : PropertyAdapterCore
    {
        public bool HasLocalDataError = false;

        //error message is different for structure item, for simple item, error message is shown near AccessLevel
        public bool HasOpcUaAccessibleError = false;
        public bool HasOpcUaWritableError = false;
        public bool HasDbAccessibleError = false;
        public bool HasDbWritableError = false;

        public bool HasStructMappingNotSupportedError = false;
        public bool HasMethodMappingNotSupportedError = false;

        public global::OpcUa.Itf.Interfaces.ClientExtension.ConsistencyCheckExtension.OpcUaNodeConsistencyCheckResult ExtensionPointConsistencyCheckResult = global::OpcUa.Itf.Interfaces.ClientExtension.ConsistencyCheckExtension.OpcUaNodeConsistencyCheckResult.OkResult();


        /// <summary>
        /// adapter for Local data and access level  mask
        /// </summary>
        /// <param name="row"></param>
        /// <param name="node"></param>
        public LocalDataAdapter(IBrowsable row, IDataNode node)
            : base(row, node)
        {
        }

        protected override TypeConverter GetTypeConverter()
        {
            return new OpcUaStringConverter();
        }

        protected override String GetPropertyName()
        {
            return "LocalData";
        }

        protected override Type GetPropertyType()
        {
            return typeof(string);
        }

        protected override Type GetServiceType()
        {
            return typeof(LocalDataAdapter);
        }

        public override object GetService(Type serviceType)
        {
            // Each request for a validator runs CheckError again, so the validator returned
            // reflects the node's current faulty state.
            if (serviceType == typeof(IPropertyValidateValue))
            {                
                //all errors of this node should be checked also when clicking by another node
                var node = CheckError();
                // Unlike the interface adapter, mapping errors are checked before local-data
                // errors here, so a node with both reports the mapping error.
                if (this.HasStructMappingNotSupportedError || this.HasMethodMappingNotSupportedError)
                {
                    var structMappingNotSupportedValidator = new MappingNotSupportedValidator(this.HasStructMappingNotSupportedError, this.HasMethodMappingNotSupportedError, this);
                    return structMappingNotSupportedValidator;
                }
                if (this.HasLocalDataError)
                {
                    // No structure item is looked up on this path, so the validator always gets
                    // null.
                    LocalDataValidator localDataValidator = new LocalDataValidator(this.HasLocalDataError, this, null);
                    return localDataValidator;
                }
                // The access and writable validator is returned when any of the accessible or
                // writable flags is set.
                if (HasDbAccessibleError || HasDbWritableError ||
                    HasOpcUaAccessibleError || HasOpcUaWritableError)
                {
                    OpcUaAccessibleWritableFlagValidator validator = new OpcUaAccessibleWritableFlagValidator(node?.DataBlock?.Name,
                        HasDbAccessibleError, HasDbWritableError,
                        HasOpcUaAccessibleError, HasOpcUaWritableError,
                        this, null);
                    return validator;
                }

                if (ExtensionPointConsistencyCheckResult.CheckState != global::OpcUa.Itf.Interfaces.ClientExtension.OpcUaCheckState.OK)
                {
                    var errorMessage = new ExtensionPointConsistencyCheckResultValidator(ExtensionPointConsistencyCheckResult);
                    return errorMessage;
                }
            }

            // Reached for other service types, or when no error flag matches and the extension
            // result is OK.
            return base.GetService(serviceType);
        }

        private UaDataServerNode FindFaultyNodeNode(string nodeId)
        {
            if (string.IsNullOrEmpty(nodeId))
            {
                return null;
            }
            var rootRow = GetService(typeof(IBrowsable)) as IBrowsable;
            // Uses the server consistency-check service, whereas the interface adapter asks for
            // the Welrator one.
            var checkService = rootRow?.GetService<IServerConsistencyCheckService>();
            return checkService?.FindFaultyNode(nodeId) as UaDataServerNode;
        }

        private UaDataServerNode CheckError()
        {
            // Errors are reset when the node is no longer listed as faulty, so flags reflect
            // the current state.
            var node = FindFaultyNodeNode(m_Node?.NodeId);
            if (node != null)
            {
                this.HasLocalDataError = node.HasLocalDataError;
                this.HasDbAccessibleError = node.HasDbOpcUaAccessibleError;
                this.HasDbWritableError = node.HasDbWritableError;
                this.HasOpcUaAccessibleError = node.HasHmiOpcUaAccessibleError;
                this.HasOpcUaWritableError = node.HasHmiOpcUaWritableError;
                this.HasStructMappingNotSupportedError = node.HasStructMappingNotSupportedError;
                this.HasMethodMappingNotSupportedError = node.HasMethodMappingNotSupportedError;


                this.ExtensionPointConsistencyCheckResult = node.ExtensionPointConsistencyCheckResult;
            }
            else
            {
                this.HasLocalDataError = false;
                this.HasDbAccessibleError = false;
                this.HasDbWritableError = false;
                this.HasOpcUaAccessibleError = false;
                this.HasOpcUaWritableError = false;
                this.HasStructMappingNotSupportedError = false;
                this.HasMethodMappingNotSupportedError = false;
                this.ExtensionPointConsistencyCheckResult = global::OpcUa.Itf.Interfaces.ClientExtension.ConsistencyCheckExtension.OpcUaNodeConsistencyCheckResult.OkResult();
            }
            return node;
        }
    }
}
