using System.Windows.Forms;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.Framework.Facades
{
  /// <summary>
  /// Binds a button as a push button: the value is true while the button is held down and
  /// false once it is let go.
  /// </summary>
  public class PushButtonFacade<TButton> : IControlFacade where TButton : Control
  {
    public PushButtonFacade(Control control, IPropertyAdapter adapter)
    {
      Button = (TButton)control;
      Adapter = adapter;
      Button.MouseDown += (s, e) => Adapter.PropertyValue = true;
      Button.MouseUp += (s, e) => Adapter.PropertyValue = false;
    }

    public TButton Button { get; }

    public IPropertyAdapter Adapter { get; }

    public string Tag
    {
      get { return Button.Tag as string; }
      set { Button.Tag = value; }
    }
  }
}
