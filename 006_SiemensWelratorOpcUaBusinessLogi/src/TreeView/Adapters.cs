/*
 * Connects tree-view rows to their data nodes for data binding: one adapter exposes a node's
 * editable name, the other its status column. TreeNodeNameAdapter reads the name from the node,
 * preferring a MultiLanguageString service the node offers. It trims values before writing them
 * back, either through the command path or directly, and validates names for length, uniqueness as
 * judged by the node, and the double-quote character. TreeNodeStatusAdapter forwards writes to the
 * node without a command but always reads back an empty string, and leaves validation to the node.
 * Both return themselves from GetService for their own type and for IPropertyValidateValue, and
 * raise a property-changed notification after every write.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.TypeConverters;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.BusinessLogic.TreeView
{
    using BusinessLogic = Siemens.Welrator.OpcUa.Resources.BusinessLogic;

    /// <summary>
    /// Binds a row's TreeViewNodeColumn property to the node's name; the node may be null, in which
    /// case values are only kept locally in m_Value.
    /// </summary>
    internal sealed class TreeNodeNameAdapter : PropertyAdapterBase, IPropertyAdapter, IPropertyValidateValue
    {
        private readonly IBrowsable m_Row;
        private readonly IDataNode m_Node;
        /// <summary>
        /// Last raw, untrimmed value assigned through either setter; it is read back only when
        /// there is no node.
        /// </summary>
        private string m_Value;
        /// <summary>
        /// Created once from the node in the constructor and handed out unchanged by the
        /// TypeConverter property.
        /// </summary>
        private readonly TreeNodeTypeConverter m_TreeNodeTypeConverter;

        /// <summary>
        /// Left empty: this adapter hooks no external events and announces changes only through
        /// FirePropertyChanged in its setters.
        /// </summary>
        protected override void SubscribeToExternalEvents()
        {
            
        }

        protected override void UnsubscribeFromExternalEvents()
        {
            
        }

        public TreeNodeNameAdapter(IBrowsable row, IDataNode node)
        {
            m_Row = row;
            m_Node = node;
            m_TreeNodeTypeConverter = new TreeNodeTypeConverter(node);
        }

        /// <summary>
        /// Returns the adapter itself both for its own concrete type and for
        /// IPropertyValidateValue, so callers validate through ValidateValue below; any other type
        /// yields null.
        /// </summary>
        public object GetService(Type serviceType)
        {
            if (serviceType == GetServiceType())
                return this;

            if (serviceType == typeof(IPropertyValidateValue))
                return this; // underlying Node class will validate the property
            return null;
        }

        /// <summary>
        /// Resolution order: without a node the cached m_Value is returned; otherwise a
        /// MultiLanguageString service offered by the node wins over the node's plain
        /// TreeViewNodeColumn property value.
        /// </summary>
        private object GetPropertyValue()
        {
            if (m_Node == null)
                return m_Value;

            var serviceFromNode = m_Node.GetService<MultiLanguageString>();
            if (serviceFromNode != null)
                return serviceFromNode;

            return m_Node.GetPropertyValue(PropertyName);
        }

        /// <summary>
        /// Stores the raw input, then writes the trimmed text to the node through the non-command
        /// setter; for example '  Pump 1 ' stays as is in m_Value but reaches the node as 'Pump 1'.
        /// A null value stays null, is still forwarded, and the change is still announced.
        /// </summary>
        public void SetValueWithoutCommand(object value)
        {
            m_Value = (string)value;
            string trimmedValue = m_Value?.Trim();
            m_Node?.SetPropteryValueWithoutCommand(PropertyName, trimmedValue);
            FirePropertyChanged(this, new PropertyAdapterUpdateEventArgs());
        }

        /// <summary>
        /// Same as SetValueWithoutCommand except that the node receives the value through
        /// SetPropertyValue, the command path; this is the path the PropertyValue setter takes.
        /// </summary>
        private void SetValueWithCommand(object value)
        {
            m_Value = (string)value;
            string trimmedValue = m_Value?.Trim();
            m_Node?.SetPropertyValue(PropertyName, trimmedValue);
            FirePropertyChanged(this, new PropertyAdapterUpdateEventArgs());
        }

        public object PropertyValue
        {
            get { return GetPropertyValue(); }
            set { SetValueWithCommand(value); }
        }

        /// <summary>
        /// Checks the current value rather than a new input. The node must be an
        /// AbstractTreeViewNode, and the value (a string or a MultiLanguageString's text) must be
        /// non-empty, at most 128 characters after trimming, and not already used according to the
        /// node. Unlike ValidateValue, it rejects empty names and does not test for double quotes.
        /// </summary>
        public bool IsValid()
        {
            AbstractTreeViewNode node = m_Node as AbstractTreeViewNode;
            
            if (node == null)
                return false;

            string value = PropertyValue as string;
            MultiLanguageString mLValue = PropertyValue as MultiLanguageString;
            if (mLValue != null)
            {
                value = mLValue.ToString();
            }

            if (string.IsNullOrEmpty(value))
                return false;

            string newValue = value.Trim();
            // A name of 129 characters after trimming fails; exactly 128 passes.
            if (newValue.Length > 128)
                return false;

            if (node.CheckIfNodeWithSameNameExists(newValue, node))
                return false;

            return true;
        }

        public TypeConverter TypeConverter => GetTypeConverter();

        public object TypeEditor => null;

        public bool ReadOnly => false;

        public bool Browsable => false;

        public bool Enable => true;

        public string PropertyName => GetPropertyName();

        public object PropertyOwner => m_Row;

        public Type PropertyType => GetPropertyType();

        private TypeConverter GetTypeConverter()
        {
            return m_TreeNodeTypeConverter;
        }

        private static string GetPropertyName()
        {
            return "TreeViewNodeColumn";
        }

        private static Type GetPropertyType()
        {
            return typeof(string);
        }

        private static Type GetServiceType()
        {
            return typeof(TreeNodeNameAdapter);
        }

        /// <summary>
        /// The error state is reset to Valid first, so a false return for a node that is not an
        /// AbstractTreeViewNode carries no error message.
        /// </summary>
        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            errorInfo.ErrorState = ErrorState.Valid;
            var node = m_Node as AbstractTreeViewNode;
            if (node == null)
                return false;

            // A MultiLanguageString input is validated by its text.
            if (inputValue is MultiLanguageString)
            {
                return ValidateValue(((MultiLanguageString)inputValue).ToString(), node, errorInfo);
            }
            // Any input that is not a string becomes null here, and the private overload then
            // treats it as an empty name.
            return ValidateValue(inputValue as string, node, errorInfo);
        }

        /// <summary>
        /// Null becomes empty and the text is trimmed before any check, and no check here rejects
        /// an empty name. Checks run in a fixed order (length, uniqueness, double quote). The first
        /// failure sets ErrorState.Info with its localized message and returns false, so later
        /// checks are skipped.
        /// </summary>
        private static bool ValidateValue(string clientInterfaceName, AbstractTreeViewNode node, IErrorInfo errorInfo)
        {
            string value = (clientInterfaceName ?? string.Empty).Trim();
            errorInfo.ErrorState = ErrorState.Valid;

            // check 128 size limit
            
            if (value.Length > 128)
            {
                errorInfo.ErrorState = ErrorState.Info;
                MultiLanguageString message = new MultiLanguageString(BusinessLogic.Msg_Inputvalue_must_not_exceed_128_characters);
                errorInfo.ErrorDescription = message.ToString();
                return false;
            }

            // check unique key
            if (node.CheckIfNodeWithSameNameExists(value, node))
            {
                errorInfo.ErrorState = ErrorState.Info;
                MultiLanguageString message = new MultiLanguageString(BusinessLogic.Msg_Value_must_be_unique);
                errorInfo.ErrorDescription = message.ToString();
                return false;
            }

            // check if the value contains the character "
            if(value.Contains("\""))
            {
                errorInfo.ErrorState = ErrorState.Info;
                MultiLanguageString message = new MultiLanguageString(BusinessLogic.Msg_Value_contains_invalid_characters);
                errorInfo.ErrorDescription = message.ToString();
                return false;
            }

            return true;
        }
    }


    /// <summary>
    /// Binds a row's TreeViewStateNodeColumn property. Writes go to the node without a command,
    /// while reads always return the empty string set in the constructor, because the setter never
    /// updates m_Value.
    /// </summary>
    internal class TreeNodeStatusAdapter : PropertyAdapterBase, IPropertyAdapter, IPropertyValidateValue
    {
        private readonly IBrowsable m_Row;
        private readonly IDataNode m_Node;
        private readonly string m_Value;

        public TreeNodeStatusAdapter(IBrowsable row, IDataNode node)
        {
            m_Row = row;
            m_Node = node;
            m_Value = string.Empty;
        }
        /// <summary>
        /// Returns true without touching errorInfo, so it stays in whatever state the caller passed
        /// in.
        /// </summary>
        public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
        {
            return true; // no need to validate it here. UaDataServerNode will do the job
        }

        public object PropertyValue
        {
            get => GetPropertyValue();
            set => SetValueWithoutCommand(value);
        }

        public TypeConverter TypeConverter => GetTypeConverter();

        public object TypeEditor => null;

        public bool ReadOnly => false;

        public bool Browsable => false;

        public bool Enable => true;

        public string PropertyName => GetPropertyName();

        public object PropertyOwner => m_Row;

        public Type PropertyType => GetPropertyType();

        protected override void SubscribeToExternalEvents()
        {
        }

        protected override void UnsubscribeFromExternalEvents()
        {
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == GetServiceType())
                return this;

            if (serviceType == typeof(IPropertyValidateValue))
                return this; // underlying Node class will validate the property

            return null;
        }

        /// <summary>
        /// The value is forwarded unchanged and untrimmed, unlike in the name adapter. A missing
        /// node only skips the write; the change notification still fires.
        /// </summary>
        public void SetValueWithoutCommand(object value)
        {
            m_Node?.SetPropteryValueWithoutCommand(PropertyName, value);
            FirePropertyChanged(this, new PropertyAdapterUpdateEventArgs());
        }

        private static string GetPropertyName()
        {
            return "TreeViewStateNodeColumn";
        }

        private static Type GetServiceType()
        {
            return typeof(TreeNodeStatusAdapter);
        }

        private static Type GetPropertyType()
        {
            return typeof(string);
        }

        private TypeConverter GetTypeConverter()
        {
            return null;
        }

        private object GetPropertyValue()
        {
            return m_Value;
        }
    }
}
