using System.Windows.Forms;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.Framework.Common
{
  /// <summary>
  /// Binds an LED control to a boolean property adapter: the LED is on while the value is true.
  /// </summary>
  public class LEDFacade : IControlFacade
  {
    private IPropertyAdapter m_Adapter;

    public LEDFacade(Control control)
    {
      Control = control;
    }

    public Control Control { get; }

    public string Tag
    {
      get { return Control.Tag as string; }
      set { Control.Tag = value; }
    }

    /// <summary>The bound adapter; setting it rebinds the LED.</summary>
    public IPropertyAdapter Adapter
    {
      get { return m_Adapter; }
      set
      {
        IPropertyAdapter old = m_Adapter;
        if (old != null)
        {
          old.PropertyChanged -= PropertyValueChanged;
        }
        m_Adapter = value;
        if (value != null)
        {
          value.PropertyChanged += PropertyValueChanged;
        }
        OnAdapterChanged(old, value);
      }
    }

    /// <summary>True while the bound value is true.</summary>
    public bool IsOn => m_Adapter != null && m_Adapter.PropertyValue is bool on && on;

    protected virtual void OnAdapterChanged(IPropertyAdapter oldAdapter, IPropertyAdapter newAdapter)
    {
      ShowValue();
    }

    protected virtual void PropertyValueChanged(object sender, PropertyAdapterUpdateEventArgs e)
    {
      if (e.UpdateValue)
      {
        ShowValue();
      }
    }

    private void ShowValue()
    {
      var on = Control.GetType().GetProperty("On", typeof(bool)) ?? Control.GetType().GetProperty("Checked", typeof(bool))
        ?? Control.GetType().GetProperty("State", typeof(bool));
      if (on != null && on.CanWrite)
      {
        on.SetValue(Control, IsOn);
      }
    }
  }
}
