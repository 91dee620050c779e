using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.Resources;
using System;
using System.ComponentModel;

namespace Siemens.Welrator.OpcUa.BusinessLogic.CommonEditor
{
  /// <summary>
  /// PropertyAdapter for NodeStatus, mainly used in Itemlist.
  /// </summary>
  internal class ListNodeStatusAdapter : PropertyAdapterBase, IPropertyAdapter, IServiceProvider, IPropertyValidateValue
  {
    private readonly IBrowsable m_Row;
    private readonly IDataNode m_Node;
    private readonly string m_Value;

    /// <summary>
    /// Gets or sets a value indicating whether this instance has node identifier warning.
    /// </summary>
    public bool HasNodeIdWarning { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance has node type warning.
    /// </summary>
    public bool HasNodeTypeWarning { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ListNodeStatusAdapter"/> class.
    /// </summary>
    /// <param name="row">The row.</param>
    /// <param name="node">The node.</param>
    public ListNodeStatusAdapter(IBrowsable row, IDataNode node)
    {
      m_Row = row;
      m_Node = node;
      // The displayed value is fixed as empty; the status is shown only through the warning state
      // set in ValidateValue.
      m_Value = string.Empty;
    }

    /// <summary>
    /// Validates value for PropertyAdapter node status.
    /// </summary>
    public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, System.Globalization.CultureInfo cultureInfo, IErrorInfo errorInfo)
    {
      // The NodeId warning is checked first, so when both flags are set only the NodeId message is
      // shown.
      if (HasNodeIdWarning)
      {
        errorInfo.ErrorState = ErrorState.Warning;
        errorInfo.ErrorDescription = Resources.Feedback.ClientInterface_ConsistencyCheck_InvalidNodeId;
        return false;
      }
      if (HasNodeTypeWarning)
      {
        errorInfo.ErrorState = ErrorState.Warning;
        errorInfo.ErrorDescription = Resources.Feedback.ClientInterface_ConsistencyCheck_InvalidDataType;
        return false;
      }
      // Unlike NodeNameAdapter, no observers are notified; the result only reaches the caller
      // through the return value and errorInfo.
      return true;
    }

    /// <inheritdoc />
    public bool Browsable => false;

    /// <inheritdoc />
    public bool Enable => true;

    /// <inheritdoc />
    public string PropertyName => GetPropertyName();

    /// <inheritdoc />
    public object PropertyOwner => m_Row;

    /// <inheritdoc />
    public Type PropertyType => GetPropertyType();

    /// <inheritdoc />
    public object PropertyValue
    {
      get { return GetPropertyValue(); }
      set { SetValueWithoutCommand(value); }
    }

    /// <inheritdoc />
    public bool ReadOnly => false;

    /// <inheritdoc />
    public TypeConverter TypeConverter => GetTypeConverter();

    /// <inheritdoc />
    public object TypeEditor => null;

    /// <inheritdoc />
    public void SetValueWithoutCommand(object value)
    {
      // Writes to the node under the name "ListNodeStatusAdapter", while the value read back stays
      // the empty m_Value, so a set value is never returned by PropertyValue.
      m_Node?.SetPropteryValueWithoutCommand(PropertyName, value);

      // The change event fires even when there is no node and nothing was written.
      FirePropertyChanged(this, new PropertyAdapterUpdateEventArgs());
    }

    ///<inheritdoc cref="SubscribeToExternalEvents"/>
    /// <remarks>No subscription to external event.</remarks>
    /// <remarks>does not require logic affected by user interactions.</remarks>
    protected override void SubscribeToExternalEvents()
    {
    }

    ///<inheritdoc cref="UnsubscribeFromExternalEvents"/>
    /// <remarks>No unsubscription from external event.</remarks>
    /// <remarks>does not require logic affected by user interactions.</remarks>
    protected override void UnsubscribeFromExternalEvents()
    {
    }

    ///<inheritdoc cref="GetService"/>
    public object GetService(Type serviceType)
    {
      // Answers both its own type and IPropertyValidateValue; any other service request gets null,
      // as there is no base provider to fall back on.
      if (serviceType == GetServiceType())
      {
        return this;
      }
      if (serviceType == typeof(IPropertyValidateValue))
      {
        return this;
      }
      return null;
    }

    ///<inheritdoc cref="GetTypeConverter"/>
    private TypeConverter GetTypeConverter()
    {
      return null;
    }

    ///<inheritdoc cref="GetPropertyName"/>
    private static string GetPropertyName()
    {
      return "ListNodeStatusAdapter";
    }

    ///<inheritdoc cref="GetServiceType"/>
    private static Type GetServiceType()
    {
      return typeof(ListNodeStatusAdapter);
    }

    ///<inheritdoc cref="GetPropertyType"/>
    private static Type GetPropertyType()
    {
      return typeof(string);
    }

    ///<inheritdoc cref="GetPropertyValue"/>
    private object GetPropertyValue()
    {
      return m_Value;
    }
  }
}
