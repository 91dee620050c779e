using JetBrains.Annotations;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.CommonEditor;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper;
using Siemens.Welrator.OpcUa.Infrastructure;
using Siemens.Welrator.OpcUa.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace Siemens.Welrator.OpcUa.BusinessLogic.InputDialog
{
  /// <summary>
  /// PropertyAdapter in the form for new nodes' nodeName.
  /// </summary>
  [UsedImplicitly]
  internal class NodeNameAdapter : PropertyAdapterCore, IPropertyValidateValue, IObservable<bool>
  {
    private string m_Value;

    /// <summary>
    /// A list representing all observers of the NodeNameAddapter so that other properties can
    /// be notified about the nodeName's Consistency.
    /// </summary>
    private readonly List<IObserver<bool>> m_Observers = new List<IObserver<bool>>();

    /// <summary>
    /// Initializes a new instance of the <see cref="NodeNameAdapter"/> class.
    /// Get the value from the node to the local member variable.
    /// </summary>
    /// <param name="row">The row.</param>
    /// <param name="node">The node.</param>
    public NodeNameAdapter(IBrowsable row, IDataNode node) : base(row, node)
    {
      // With no node the stored value stays null until a string is set.
      m_Value = m_Node?.GetPropertyValue(PropertyName);
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance has invalid NodeId warning.
    /// </summary>
    public bool HasInvalidNodeIdWarning { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance has invalid node type warning.
    /// </summary>
    public bool IsInvalidMethod { get; set; }

    ///<inheritdoc cref="IPropertyValidateValue.ValidateValue"/>
    /// <summary>
    /// Calculates the nodeName's warning and error state.
    /// Used in dialog.
    /// </summary>
    public bool ValidateValue(object inputValue, ITypeDescriptorContext typeContext, CultureInfo cultureInfo, IErrorInfo errorInfo)
    {
      // Cleared first so a valid name does not keep the error state left over from an earlier
      // call.
      errorInfo.ErrorState = ErrorState.NoError;

      // check if there is any leading whitespaces/ trailing whitespaces in the inputValue string
      if (StringHelper.HasWhiteSpacesAtTheBeginningOrEnd(inputValue))
      {
        errorInfo.ErrorState = ErrorState.Error;
        errorInfo.ErrorDescription = Resources.Feedback.ClientInterface_RenamingBrowsName_SyntaxErrorInName;
        // Every failing branch notifies observers with false before returning, so dependent
        // properties always learn the current consistency, not only on success.
        SendNotification(false);
        return false;
      }
      // check if the number of characters exceeds the allowed number of characters
      if (HasExceededAllowedNumberOfCharacters(inputValue))
      {
        errorInfo.ErrorState = ErrorState.Error;
        errorInfo.ErrorDescription = Resources.Feedback.ClientInterface_RenamingBrowsName_LengthOfCharctersExceeded.Replace("{0}",
          StringLength(inputValue));
        SendNotification(false);
        return false;
      }
      // check if the inputValue is empty or contains only " " characters
      // or the input has "\"" quotation mark
      if (HasDoubleQuotes(inputValue) || IsInputValueEmpty(inputValue))
      {
        errorInfo.ErrorState = ErrorState.Error;
        errorInfo.ErrorDescription = Resources.Feedback.ClientInterface_RenamingBrowsName_SyntaxErrorInName;
        SendNotification(false);
        return false;
      }
      // check if the node has duplicate NodeId in the subtree
      if (HasInvalidNodeIdWarning)
      {
        errorInfo.ErrorState = ErrorState.Warning;
        errorInfo.ErrorDescription = Resources.Feedback.ClientInterface_ConsistencyCheck_InvalidNodeId_General;
        SendNotification(false);
        return false;
      }

      if (IsInvalidMethod)
      {
        errorInfo.ErrorState = ErrorState.Warning;
        errorInfo.ErrorDescription = Resources.Feedback.ClientInterface_ConsistencyCheck_InvalidMethod_Rollout;
        SendNotification(false);
        return false;
      }


      // Reached only when every check passed; observers receive true only here.
      SendNotification(true);
      return true;
    }

    /// <summary>
    /// Subscribe to notify on changes in the consistency of the nodeName.
    /// </summary>
    /// <param name="observer"></param>
    /// <returns></returns>
    public IDisposable Subscribe(IObserver<bool> observer)
    {
      m_Observers.Add(observer);
      // Disposing the returned wrapper removes this observer again; an observer added twice stays
      // subscribed once after one dispose.
      return new DisposeWrapper(() => m_Observers.Remove(observer));
    }

    ///<inheritdoc/>
    /// <summary>
    /// Property value
    /// </summary>
    public override object PropertyValue
    {
      get { return GetPropertyValue(); }
      set { SetPropertyValue(value); }
    }

    ///<inheritdoc/>
    protected override TypeConverter GetTypeConverter()
    {
      return new StringConverter();
    }

    ///<inheritdoc cref="GetPropertyName"/>
    /// <returns>NodeName </returns>
    protected override string GetPropertyName()
    {
      return "NodeName";
    }

    ///<inheritdoc cref="GetPropertyType"/>
    /// <returns>Type string</returns>
    protected override Type GetPropertyType()
    {
      return typeof(string);
    }

    ///<inheritdoc cref="GetServiceType"/>
    /// <returns>Type of NodeNameAdapter</returns>
    protected override Type GetServiceType()
    {
      return typeof(NodeNameAdapter);
    }

    ///<inheritdoc/>
    public override object GetService(Type serviceType)
    {
      // Returns itself so the dialog can find ValidateValue; other types go to the base class.
      if (serviceType == typeof(IPropertyValidateValue))
      {
        return this;
      }
      return base.GetService(serviceType);
    }

    ///<inheritdoc cref="GetPropertyValue"/>
    /// <returns>nodename value</returns>
    protected override object GetPropertyValue()
    {
      return m_Value;
    }

    /// <summary>
    /// Send notifications
    /// </summary>
    private void SendNotification(object message)
    {
      // The list is iterated directly, so an observer that subscribes or disposes from inside
      // OnNext changes the list during enumeration and throws.
      foreach (var observer in m_Observers)
      {
        // Callers only pass bool values, so the cast does not fail.
        observer.OnNext((bool)message);
      }
    }

    /// <summary>
    /// Set the value to the local member variable and fire an event
    /// </summary>
    private void SetPropertyValue(object value)
    {
      // Non-string values, including null, are ignored without raising a change event, so the
      // stored name keeps its last string value.
      if (!(value is string))
      {
        return;
      }

      m_Value = (string)value;

      FirePropertyChanged(this, new PropertyAdapterUpdateEventArgs());
    }

    /// <summary>
    /// Get the length of the node's name
    /// </summary>
    private static string StringLength(object inputValue)
    {
      if (inputValue is string)
      {
        // Reports the full length of the input for the length-exceeded message, e.g. a
        // 130-character name yields "130".
        return ((string)inputValue).Length.ToString();
      }
      // Non-string input reports "0" so the message placeholder is still filled.
      return "0";
    }

    /// <summary>
    /// Check Input Value is empty or not.
    /// </summary>
    private static bool IsInputValueEmpty(object inputValue)
    {
      return StringHelper.IsInputValueEmpty(inputValue);
    }

    /// <summary>
    /// Check whether the allowed number of characters is exceeded
    /// </summary>
    private static bool HasExceededAllowedNumberOfCharacters(object inputValue)
    {
      return StringHelper.HasExceededAllowedNumberOfCharacters(inputValue);
    }

    /// <summary>
    /// Checks for the existence of quotation mark. Names of nodes cannot have quotation mark
    /// </summary>
    private static bool HasDoubleQuotes(object inputValue)
    {
      return StringHelper.HasDoubleQuotes(inputValue);
    }
  }
}
