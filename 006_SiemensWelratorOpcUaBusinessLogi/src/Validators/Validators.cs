/*
 * Validators plug into property editing through IPropertyValidateValue and turn error flags about
 * a mapped data node into an ErrorState and a localized description. The three flag-driven
 * validators accept an empty string, reject non-string input without a message, and on success
 * clear the node's error via ResetError when the node is a UaDataServerNode. LocalDataValidator
 * and MappingNotSupportedValidator rely on flags given at construction, and the first clears its
 * flag after one successful pass. NodeListStatusValidator always reports a data-type mismatch.
 * OpcUaAccessibleWritableFlagValidator can recompute its flags from the structure item and its
 * data block before reporting the first flag that is set.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Resources;
using System.ComponentModel;
using System.Globalization;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Validators
{
    using BusinessLogic = Siemens.Welrator.OpcUa.Resources.BusinessLogic;

    /// <summary>
    /// Warns that the selected local data does not exist while no structure item was given and the
    /// error flag is set.
    /// </summary>
    internal class LocalDataValidator : IPropertyValidateValue
    {
        #region Fields
        /// <summary>
        /// Public and mutable; set from the constructor and cleared by the first validation that
        /// passes, after which this instance no longer reports the error.
        /// </summary>
        public bool m_HasError = false;
        private IPropertyAdapter m_Adapter;
        private IUaDataNode m_Node;
        private IStructureItem m_structureItem;
        #endregion

        #region Constructors

        public LocalDataValidator(bool hasError, IPropertyAdapter adapter, IStructureItem structureItem = null)
        {
            this.m_HasError = hasError;
            this.m_Adapter = adapter;
            // Node resolved from the adapter. It stays null if the adapter offers no IDataNode or
            // that node is not an IUaDataNode, and ResetError is then skipped.
            this.m_Node = adapter.GetService<IDataNode>() as IUaDataNode;
            this.m_structureItem = structureItem;
        }
        #endregion

        /// <summary>
        /// Evaulate user input value
        /// </summary>
        /// <param name="inputValue">modified property value</param>
        /// <param name="typeContext">type context</param>
        /// <param name="cultureInfo">culture info</param>
        /// <param name="errorInfo">error info</param>
        /// <returns></returns>
        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            errorInfo.ErrorState = ErrorState.Valid;
            // Non-string input is refused but left in the Valid state, so it carries no message.
            if (!(inputValue is string))
                return false;

            // Check if there is nothing to validate
            if (string.IsNullOrEmpty(inputValue.ToString()))
                return true;

            // Check also if the local data is selected 
            if (m_structureItem == null && m_HasError)
            {
                errorInfo.ErrorState = ErrorState.Warning;
                errorInfo.ErrorDescription = BusinessLogic.Error_LocalDataDoesNotExist;
                return false;
            }

            // Reached when a structure item exists or no error was flagged; once the flag is
            // cleared here, the warning cannot come back for this instance.
            m_HasError = false;
            (m_Node as UaDataServerNode)?.ResetError();
            return true;
        }
    }

    /// <summary>
    /// Rejects any non-empty value while the node maps a structure instance or a method instance.
    /// Both flags come from the constructor and never change, so every call gives the same outcome
    /// for the same kind of input.
    /// </summary>
    internal class MappingNotSupportedValidator : IPropertyValidateValue
    {
        #region Fields
        private bool m_hasMappingOfStructuredTypeError = false;
        private bool m_hasMappingOfMethodError = false;
        private IPropertyAdapter m_Adapter;
        private IUaDataNode m_Node;
        #endregion

        #region Constructors

        public MappingNotSupportedValidator(bool hasMappingOfStructuredTypeError, bool hasMappingOfMethodError, IPropertyAdapter adapter)
        {
            this.m_hasMappingOfStructuredTypeError = hasMappingOfStructuredTypeError;
            this.m_hasMappingOfMethodError = hasMappingOfMethodError;
            this.m_Adapter = adapter;
            this.m_Node = adapter.GetService<IDataNode>() as IUaDataNode;
        }

        #endregion

        #region IPropertyValidateValue Members

        /// <summary>
        /// Evaulate user input value
        /// </summary>
        /// <param name="inputValue">modified property value</param>
        /// <param name="typeContext">type context</param>
        /// <param name="cultureInfo">culture info</param>
        /// <param name="errorInfo">error info</param>
        /// <returns></returns>
        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            errorInfo.ErrorState = ErrorState.Valid;
            if (!(inputValue is string))
                return false;

            // Check if there is nothing to validate
            if (string.IsNullOrEmpty(inputValue.ToString()))
                return true;

            // Check if there is a mapping of structure instance            
            if (m_hasMappingOfStructuredTypeError)
            {
                // When both flags are set, only the structured-type message is shown, because this
                // check comes first.
                errorInfo.ErrorState = ErrorState.Info;
                errorInfo.ErrorDescription = BusinessLogic.Error_StructMappingNotSupported;
                return false;
            }

            // Check if there is a mapping of method instance            
            if (m_hasMappingOfMethodError)
            {
                errorInfo.ErrorState = ErrorState.Info;
                errorInfo.ErrorDescription = BusinessLogic.Error_MethodMappingNotSupported;
                return false;
            }

            (m_Node as UaDataServerNode)?.ResetError();
            return true;
        }

        #endregion
    }

    /// <summary>
    /// Always sets ErrorState.Info with the data-type mismatch message yet returns true, so the
    /// value is accepted while the message is shown; the input itself is not examined.
    /// </summary>
    internal class NodeListStatusValidator : IPropertyValidateValue
    {
        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            errorInfo.ErrorState = ErrorState.Valid;
            errorInfo.ErrorState = ErrorState.Info;
            errorInfo.ErrorDescription = BusinessLogic.Error_DataTypeDoesNotMatch;
            return true;
        }
    }

    /// <summary>
    /// Reports missing OPC UA accessible or writable settings on the data block or on the mapped
    /// element. The flags start from the constructor and are recomputed by
    /// CheckOpcUaAccessibleForMappedElements when a new value arrives together with a structure
    /// item.
    /// </summary>
    internal class OpcUaAccessibleWritableFlagValidator : IPropertyValidateValue
    {
        #region Fields
        private bool m_HasAccessibleError = false;
        private bool m_HasWritableError = false;
        private bool m_HasDbAccessibleError = false;
        private bool m_HasDbWritableError = false;
        private readonly string m_DataBlockName;
        private IPropertyAdapter m_Adapter;
        private IUaDataNode m_Node;
        private IStructureItem m_structureItem;
        private IStructureItemParserService StructureItemParserService;
        private string m_ConfigurationObjectId;
        #endregion

        #region Constructors

        /// <summary>
        /// All four flags are stored as given, so ValidateValue reports them even if no recheck
        /// ever runs.
        /// </summary>
        public OpcUaAccessibleWritableFlagValidator(string dataBlockName, 
            bool hasDbAccessibleError, 
            bool hasDbWritableError, 
            bool hasAccessibleError,
            bool hasWritableError, 
            IPropertyAdapter adapter,
            IStructureItem structureItem = null)
        {
            this.m_DataBlockName = dataBlockName;
            this.m_HasDbAccessibleError = hasDbAccessibleError;
            this.m_HasDbWritableError = hasDbWritableError;
            this.m_HasAccessibleError = hasAccessibleError;
            this.m_HasWritableError = hasWritableError;
            this.m_Adapter = adapter;
            this.m_Node = adapter.GetService<IDataNode>() as IUaDataNode;
            this.m_structureItem = structureItem;
            // The configuration id and parser service are taken only from a UaDataServerNode; for
            // any other node both stay null, and TryFindDataBlock then returns null.
            UaDataServerNode dataNode = this.m_Node as UaDataServerNode;
            if (dataNode != null)
            {
                this.m_ConfigurationObjectId = dataNode.ConfigurationObjectId;
                this.StructureItemParserService = dataNode.StructureItemParserService;
            }
        }
        #endregion

        /// <summary>
        /// Evaulate user input value
        /// </summary>
        /// <param name="inputValue">modified property value</param>
        /// <param name="typeContext">type context</param>
        /// <param name="cultureInfo">culture info</param>
        /// <param name="errorInfo">error info</param>
        /// <returns></returns>
        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            errorInfo.ErrorState = ErrorState.Valid;
            if (!(inputValue is string))
                return false;

            // Check if there is nothing to validate
            if (string.IsNullOrEmpty(inputValue.ToString()))
                return true;

            // If the selected UDT is changed and OPC UA accessible / writable
            // flag is activeted, then check if this flag is active for all
            // mapped elements of this UDT
            if(inputValue != m_Adapter.PropertyValue && m_structureItem != null)
            {
                // Recomputes the flags, as far as the chain of checks gets, before the stored
                // flags are reported below.
                CheckOpcUaAccessibleForMappedElements(m_structureItem);
            }

            // Check also if the data block is selected
            if (m_HasDbAccessibleError)
            {
                // Flags are reported in priority order: data block accessible, data block
                // writable, element accessible, element writable. Only the first flag set is
                // shown, and all of them use ErrorState.Warning.
                errorInfo.ErrorState = ErrorState.Warning;
                // The resource key is formatted with the data block name as its single argument.
                errorInfo.ErrorDescription = new MultiLanguageString("Error_DBNotAccessible", typeof(BusinessLogic), new object[] { m_DataBlockName }).ToString();
                return false;
            }            

            if (m_HasDbWritableError)
            {
                errorInfo.ErrorState = ErrorState.Warning;
                errorInfo.ErrorDescription = new MultiLanguageString("Error_DBNotWritable", typeof(BusinessLogic), new object[] { m_DataBlockName }).ToString();
                return false;
            }

            // Check also if the OPC UA accessible flag is activated
            if (m_HasAccessibleError)
            {
                errorInfo.ErrorState = ErrorState.Warning;
                errorInfo.ErrorDescription = BusinessLogic.Error_OpcUaAccessibleNotChecked;
                return false;
            }

            // Check also if the OPC UA writable flag is activated
            if (m_HasWritableError)
            {
                errorInfo.ErrorState = ErrorState.Warning;
                errorInfo.ErrorDescription = BusinessLogic.Error_OpcUaWritableNotChecked;
                return false;
            }

            (m_Node as UaDataServerNode)?.ResetError();
            return true;
        }

        #region Protected Methods

        /// <summary>
        /// Returns the element's own root when that root is a data block; otherwise it looks the
        /// block up by m_DataBlockName through the parser service. The result is null when there is
        /// no core object, no configuration id, no block name or no service, or when the lookup
        /// result is not an IStructureRoot.
        /// </summary>
        protected IStructureRoot TryFindDataBlock(IStructureItem structureItem)
        {
            var coreObject = structureItem?.Root?.GetCoreObject();
            if (coreObject == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(m_ConfigurationObjectId))
            {
                return null;
            }

            if (coreObject.IsDatablock())
            {
                return structureItem.Root;
            }

            var structureItemParserService = StructureItemParserService;
            if (string.IsNullOrEmpty(m_DataBlockName) || string.IsNullOrEmpty(m_ConfigurationObjectId))
                return null;
            return structureItemParserService?.FindDataBlockByName(m_ConfigurationObjectId, m_DataBlockName) as IStructureRoot;
        }

        /// <summary>
        /// Each check in this chain sets one flag and stops at the first failure, leaving flags
        /// further down at their earlier values. With a data block, the order is block accessible,
        /// element accessible, then block writable and element writable for a writable access
        /// level. Without a block, only the element checks run. If the node is not a
        /// UaDataServerNode, no flag is touched.
        /// </summary>
        protected void CheckOpcUaAccessibleForMappedElements(IStructureItem structuredItem)
        {
            IStructureRoot structureRoot = TryFindDataBlock(structuredItem);

            UaDataServerNode node = m_Node as UaDataServerNode;
            if (node == null)
            {
                return;
            }

            if (structureRoot != null)
            {
                if (!CheckIfDbIsOpcUaAccessible(structureRoot))
                {
                    return;
                }

                if (!CheckIfOpcUaAccessibleIsChecked(structuredItem))
                {
                    return;
                }

                // Write checks run only when the node's AccessLevel text contains WR; otherwise
                // the writable flags keep their previous values.
                if (node.AccessLevel.Contains("WR"))
                {
                    if (!CheckIfDbIsWritable(structureRoot))
                    {
                        return;
                    }
                    CheckIfOpcUaWritableIsChecked(structuredItem);
                }
            }
            else
            {
                if (!CheckIfOpcUaAccessibleIsChecked(structuredItem))
                {
                    return;
                }
                if (node.AccessLevel.Contains("WR"))
                {
                    CheckIfOpcUaWritableIsChecked(structuredItem);
                }
            }
        }

        /// <summary>
        /// Each of these four checks treats a null item as passing, clears its flag on success and
        /// sets it on failure; the bool result lets the caller stop the chain.
        /// </summary>
        protected bool CheckIfDbIsOpcUaAccessible(IStructureItem parentStructureItem)
        {
            if (parentStructureItem != null && !parentStructureItem.IsHmiAccessible())
            {
                this.m_HasDbAccessibleError = true;
                return false;
            }
            this.m_HasDbAccessibleError = false;
            return true;
        }

        protected bool CheckIfDbIsWritable(IStructureItem parentStructureItem)
        {
            if (parentStructureItem != null && !parentStructureItem.IsHmiWritable())
            {
                this.m_HasDbWritableError = true;
                return false;
            }
            this.m_HasDbWritableError = false;
            return true;
        }

        protected bool CheckIfOpcUaAccessibleIsChecked(IStructureItem structureItem)
        {
            if (structureItem != null && !structureItem.IsHmiAccessible())
            {
                this.m_HasAccessibleError = true;
                return false;
            }
            this.m_HasAccessibleError = false;
            return true;
        }

        protected bool CheckIfOpcUaWritableIsChecked(IStructureItem structureItem)
        {
            if (structureItem != null && !structureItem.IsHmiWritable())
            {
                this.m_HasWritableError = true;
                return false;
            }
            this.m_HasWritableError = false;
            return true;
        }

        #endregion
    }
}
