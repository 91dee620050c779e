using static Siemens.Welrator.OpcUa.BusinessLogic.OpcUaAttributes;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.TypeConverters;
using Siemens.Welrator.OpcUa.BusinessLogic.Validators;
using Siemens.Welrator.OpcUa.Resources;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms.Design;

namespace Siemens.Welrator.OpcUa.BusinessLogic.WelratorInterface
{
    /// <summary>
    /// Class for Local data mask
    /// Description: local data is an optional part of OPC UA nodeid, which is connected with access level
    /// </summary>
    [TypeConverter(typeof(OpcUaStringConverter))]
    [Validator(typeof(LocalDataValidator))]
    internal class LocalDataAdapter : PropertyAdapterCore, IPropertyValidateValue
    {
        #region constants definition
        /// <summary>
        /// Compared case-insensitively, so a node ID ending in ".method" or ".METHOD" is also
        /// trimmed before the structure lookup.
        /// </summary>
        private const string s_MethodSuffix = ".Method";

        // Do not rely on the MaximumLengthValidator, as that will only do stupid formatting for the error message
        private const int maxLength = 1175;
        #endregion

        #region data members

        /// <summary>
        /// These flags start false and are only ever set from the faulty node in CheckError; if no
        /// faulty node is found they keep the values from the last check.
        /// </summary>
        public bool HasLocalDataError = false;

        //error message is different for structure item, for simple item, error message is shown near AccessLevel
        public bool HasOpcUaAccessibleError = false;
        public bool HasOpcUaWritableError = false;
        public bool HasDbAccessibleError = false;
        public bool HasDbWritableError = false;

        public bool HasStructMappingNotSupportedError = false; 
        public bool HasMethodMappingNotSupportedError = false;

        public IStructureItemParserService StructureItemParserService;

        public string m_ConfigurationObjectId;

        /// <summary>
        /// Starts as an OK result so that, with no faulty node found, the extension-point branch in
        /// ValidateValue is never taken.
        /// </summary>
        public global::OpcUa.Itf.Interfaces.ClientExtension.ConsistencyCheckExtension.OpcUaNodeConsistencyCheckResult ExtensionPointConsistencyCheckResult = global::OpcUa.Itf.Interfaces.ClientExtension.ConsistencyCheckExtension.OpcUaNodeConsistencyCheckResult.OkResult();

        // if the node is a structure item, NodeId is created as DB1.structureMember,
        // but in service it should shown as DB1
        public IStructureItem m_structureItem = null;
        #endregion

        #region constructor, finalizer
        /// <summary>
        /// adapter for Local data and access level  mask
        /// </summary>
        /// <param name="row"></param>
        /// <param name="node"></param>
        public LocalDataAdapter(IBrowsable row, IDataNode node)
            : base(row, node)
        {
            // Only a UaDataServerNode supplies a configuration object ID and parser service; for
            // any other node both stay null and FindStructureItemByService returns null.
            if (m_Node is UaDataServerNode uaDataServerNode)
            {
                m_ConfigurationObjectId = uaDataServerNode.ConfigurationObjectId;
                StructureItemParserService = uaDataServerNode.StructureItemParserService;
            }
        }
        #endregion

        #region PropertyAdapterCore overrides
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
            // The service type is the editor-side LocalDataAdapter, not this class, so lookups by
            // that type also resolve to this adapter.
            return typeof(Siemens.Welrator.OpcUa.BusinessLogic.ServerEditor.LocalDataAdapter);
        }

        public override object GetService(Type serviceType)
        {
            // Returning the adapter itself rather than a fresh validator means ValidateValue runs
            // CheckError again on every validation, so the result follows the current faulty-node
            // state.
            if (serviceType == typeof(IPropertyValidateValue))
            {
                //this checks the faulty nodes node even if the object is cloned
                return this;
            }

            return base.GetService(serviceType);
        }

        // still faulty node if localdata is not empty
        private static bool IsStillFaultyNode (UaDataServerNode faultyNode)
        {
            if (faultyNode == null)
            {
                return false;
            }
            // A node counts as still faulty only while its LocalData is non-empty; once the user
            // clears it, CheckError resets the node's errors.
            return !string.IsNullOrEmpty(faultyNode.GetPropertyValue("LocalData"));
        }

        private UaDataServerNode FindFaultyNodeNode(string nodeId)
        {
            if (string.IsNullOrEmpty(nodeId))
            {
                return null;
            }
            // Goes through this adapter's own GetService, which only intercepts
            // IPropertyValidateValue, so the IBrowsable request falls through to the base.
            var rootRow = GetService(typeof(IBrowsable)) as IBrowsable;
            var checkService = rootRow?.GetService<ISimaticConsistencyCheckService>();
            return checkService?.FindFaultyNode(nodeId) as UaDataServerNode;
        }

        private UaDataServerNode CheckError()
        {
            var node = FindFaultyNodeNode( m_Node?.NodeId );

            if (node != null)
            {
                // The reset happens before the flags are copied, so clearing LocalData also clears
                // every flag this adapter picks up below.
                if (! IsStillFaultyNode( node ) )
                {
                    node.ResetError();
                }

                HasLocalDataError = node.HasLocalDataError;
                HasDbAccessibleError = node.HasDbOpcUaAccessibleError;
                HasDbWritableError = node.HasDbWritableError;
                HasOpcUaAccessibleError = node.HasHmiOpcUaAccessibleError;
                HasOpcUaWritableError = node.HasHmiOpcUaWritableError;
                HasStructMappingNotSupportedError = node.HasStructMappingNotSupportedError;
                HasMethodMappingNotSupportedError = node.HasMethodMappingNotSupportedError;

                ExtensionPointConsistencyCheckResult = node.ExtensionPointConsistencyCheckResult;
            }

            return node;
        }

        private IStructureItem FindStructureItemByService(string itemToFind)
        {
            var service = StructureItemParserService;

            if (service == null)
            {
                return null;
            }

            IStructureItem foundStructureItem = null;
            // The result of the Try call is ignored; foundStructureItem stays null when the item
            // is not found.
            service.TryFindStructuredItemByService(m_ConfigurationObjectId, BaseName(itemToFind), ref foundStructureItem);

            return foundStructureItem;
        }

        /// <summary>
        /// if m_Node is method and type is method and its node id has ".Method" at the end
        /// this suffix should be removed to find structured item in service
        /// </summary>
        /// <param name="itemToFind"></param>
        private string BaseName(string itemToFind)
        {
            var node = m_Node as IUaDataNode;
            if (!string.IsNullOrEmpty(itemToFind))
            {
                // Dereferences node without a null check, so this is only reached when m_Node is
                // an IUaDataNode; the suffix is stripped whether the node itself or its UA
                // instance is a method.
                if (m_Node.IsMethod || node.UaInstance is Siemens.Welrator.OpcUa.Base.Types.UaMethod)
                {
                    if (itemToFind.EndsWith(s_MethodSuffix, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // For example "DB1.Start.Method" (16 characters) loses the 7-character
                        // suffix and becomes "DB1.Start".
                        itemToFind = itemToFind.Substring(0, itemToFind.Length - s_MethodSuffix.Length);
                    }
                }
            }

            return itemToFind;
        }
        #endregion

        #region IPropertyValidateValue Members
        public bool ValidateValue(Object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            // Non-string input, and a string with no faulty node, both pass validation with the
            // error state cleared.
            bool returnCode = true;

            errorInfo.ErrorState = ErrorState.None;

            if (inputValue is string)
            {
                string sInputValue = inputValue as string;

                // The length check runs before any faulty-node lookup, so a string over 1175
                // characters is rejected even when the node has no recorded errors.
                if (sInputValue.Length > maxLength)
                {
                    string errorMessage = string.Format(
                        new MultiLanguageString("ServerInterface_InvalidLocalData_MaxLength", typeof(Siemens.Welrator.OpcUa.Resources.Feedback)).ToString(), maxLength, sInputValue.Length);
                    errorInfo.ErrorState = ErrorState.Error;
                    errorInfo.ErrorDescription = errorMessage;
                    return false;
                }

                //all errors of this node should be checked also when clicking by another node
                var node = CheckError();

                //show all errors 
                if (node != null)
                {
                    // structured item may not be in s7 data block like string or array item, structureItem is not found, then it try to find the structureItem
                    //with first Name with node Name
                    m_structureItem = FindStructureItemByService(inputValue.ToString());

                    //this flag is checked first, because if this user notes node is localDB, when user changes the localData to empty
                    if (HasLocalDataError)
                    {
                        LocalDataValidator validator = new LocalDataValidator(HasLocalDataError, this, m_structureItem);
                        returnCode = validator.ValidateValue(inputValue, typeContext, cultureInfo, errorInfo);
                    }
                    //this flag will be checked if item is struct st udt master, array or method
                    else if (HasStructMappingNotSupportedError || HasMethodMappingNotSupportedError)
                    {
                        var validator = new MappingNotSupportedValidator(HasStructMappingNotSupportedError, HasMethodMappingNotSupportedError, this);
                        returnCode = validator.ValidateValue(inputValue, typeContext, cultureInfo, errorInfo);
                    }

                    else if (HasDbAccessibleError || HasDbWritableError || HasOpcUaAccessibleError || HasOpcUaWritableError)
                    {
                        // The data block name may be null when the faulty node has no data block.
                        OpcUaAccessibleWritableFlagValidator validator = new OpcUaAccessibleWritableFlagValidator(node?.DataBlock?.Name,
                            HasDbAccessibleError, HasDbWritableError,
                            HasOpcUaAccessibleError, HasOpcUaWritableError,
                            this, m_structureItem);
                        returnCode = validator.ValidateValue(inputValue, typeContext, cultureInfo, errorInfo);
                    }
                    else if (ExtensionPointConsistencyCheckResult.CheckState != global::OpcUa.Itf.Interfaces.ClientExtension.OpcUaCheckState.OK)
                    {
                        var errorMessage = new ExtensionPointConsistencyCheckResultValidator(ExtensionPointConsistencyCheckResult);
                        returnCode = errorMessage.ValidateValue(inputValue, typeContext, cultureInfo, errorInfo);
                    }
                }
            }
            return returnCode;
        }
        #endregion
    }
}
