using System;
using System.Windows.Forms;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.Framework.Facades
{
  /// <summary>
  /// Makes a facade of type TFacade for a control, given to a property as its
  /// ICustomFacadeFactory service so that the screen binds it with that facade.
  /// </summary>
  public class CustomFacadeFactory<TFacade> : ICustomFacadeFactory where TFacade : IControlFacade
  {
    public IControlFacade ControlFacade(Control control, IPropertyAdapter propertyAdapter)
    {
      return (IControlFacade)Activator.CreateInstance(typeof(TFacade), control, propertyAdapter);
    }
  }
}
