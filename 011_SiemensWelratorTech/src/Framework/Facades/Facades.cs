using System;
using System.Windows.Forms;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.Framework.Facades
{
  /// <summary>
  /// A facade the Tech framework makes for a control: it binds the control to an adapter.
  /// </summary>
  public interface ITfpControlFacade : IControlFacade
  {
    void Bind(Control control, IPropertyAdapter propertyAdapter);
  }

  /// <summary>
  /// Makes a facade of type <typeparamref name="TFacade"/> for a control of the facade's kind
  /// (added as a property's service, it makes the editor show the property that way).
  /// </summary>
  public class CustomFacadeFactory<TFacade> : ICustomFacadeFactory where TFacade : ITfpControlFacade, new()
  {
    public IControlFacade ControlFacade(Control control, IPropertyAdapter propertyAdapter)
    {
      var facade = new TFacade();
      facade.Bind(control, propertyAdapter);
      return facade;
    }
  }

  /// <summary>
  /// Shows a boolean property as a momentary push button: pressing the button sets the value
  /// true, releasing it sets it false. The button is enabled while the property is enabled and
  /// not read-only.
  /// </summary>
  public class PushButtonFacade<TButton> : ITfpControlFacade, IDisposable where TButton : Control
  {
    private IPropertyAdapter m_Adapter;

    public string Tag { get; set; }

    public TButton Button { get; private set; }

    public IPropertyAdapter Adapter => m_Adapter;

    public void Bind(Control control, IPropertyAdapter propertyAdapter)
    {
      Unbind();
      Button = control as TButton ?? throw new ArgumentException("The control is no " + typeof(TButton).Name + ".", nameof(control));
      m_Adapter = propertyAdapter ?? throw new ArgumentNullException(nameof(propertyAdapter));
      Button.MouseDown += OnMouseDown;
      Button.MouseUp += OnMouseUp;
      m_Adapter.PropertyChanged += OnPropertyChanged;
      UpdateState();
    }

    private void OnMouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left && m_Adapter.Enable && !m_Adapter.ReadOnly)
      {
        m_Adapter.SetValueWithoutCommand(true);
      }
    }

    private void OnMouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left && m_Adapter.Enable && !m_Adapter.ReadOnly)
      {
        m_Adapter.SetValueWithoutCommand(false);
      }
    }

    private void OnPropertyChanged(object sender, PropertyAdapterUpdateEventArgs e)
    {
      UpdateState();
    }

    private void UpdateState()
    {
      Button.Enabled = m_Adapter.Enable && !m_Adapter.ReadOnly;
      Button.Visible = m_Adapter.Browsable;
    }

    private void Unbind()
    {
      if (Button != null)
      {
        Button.MouseDown -= OnMouseDown;
        Button.MouseUp -= OnMouseUp;
      }
      if (m_Adapter != null)
      {
        m_Adapter.PropertyChanged -= OnPropertyChanged;
      }
      Button = null;
      m_Adapter = null;
    }

    public void Dispose()
    {
      Unbind();
    }
  }
}
