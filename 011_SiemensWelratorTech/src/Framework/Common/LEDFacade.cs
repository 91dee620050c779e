using System;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.Framework.Common
{
  /// <summary>
  /// Binds an LED to a property adapter, the way the technology editors do: the LED is on while the
  /// adapter's value is true (or non-zero), and <c>iState</c> carries a numeric value. Subclasses
  /// extend the reaction to a new adapter and to a value change.
  /// </summary>
  public class LEDFacade : IControlFacade, IDisposable
  {
    private IPropertyAdapter m_Adapter;

    public LEDFacade(LED control)
    {
      Control = control ?? throw new ArgumentNullException(nameof(control));
    }

    /// <summary>
    /// The LED the facade drives.
    /// </summary>
    public LED Control { get; }

    public string Tag { get; set; }

    /// <summary>
    /// The adapter the LED shows; setting it rebinds the LED.
    /// </summary>
    public IPropertyAdapter Adapter
    {
      get { return m_Adapter; }
      set
      {
        if (ReferenceEquals(m_Adapter, value))
        {
          return;
        }
        var oldAdapter = m_Adapter;
        if (oldAdapter != null)
        {
          oldAdapter.PropertyChanged -= PropertyValueChanged;
        }
        m_Adapter = value;
        if (m_Adapter != null)
        {
          m_Adapter.PropertyChanged += PropertyValueChanged;
        }
        OnAdapterChanged(oldAdapter, m_Adapter);
      }
    }

    /// <summary>
    /// Called after the adapter changed; shows the new adapter's value.
    /// </summary>
    protected virtual void OnAdapterChanged(IPropertyAdapter oldAdapter, IPropertyAdapter newAdapter)
    {
      if (newAdapter != null)
      {
        ShowValue(newAdapter.PropertyValue);
      }
    }

    /// <summary>
    /// Called when the adapter's value or state changed; shows the value.
    /// </summary>
    protected virtual void PropertyValueChanged(object sender, PropertyAdapterUpdateEventArgs e)
    {
      var adapter = sender as IPropertyAdapter ?? m_Adapter;
      if (adapter != null)
      {
        ShowValue(adapter.PropertyValue);
      }
    }

    private void ShowValue(object value)
    {
      if (value is bool)
      {
        Control.State = (bool)value;
        Control.iState = (short)((bool)value ? 1 : 0);
        return;
      }
      short state;
      try
      {
        state = value == null ? (short)0 : Convert.ToInt16(value);
      }
      catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
      {
        state = 0;
      }
      Control.iState = state;
      Control.State = state != 0;
    }

    public void Dispose()
    {
      Adapter = null;
    }
  }
}
