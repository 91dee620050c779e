using System;
using System.Windows.Forms;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.Framework.Facades
{
  /// <summary>Creates facades of type T for the property it is registered with.</summary>
  public class CustomFacadeFactory<T> : ICustomFacadeFactory where T : class
  {
    public object CreateFacade(Control control, Property.ITfpProperty property)
    {
      return Activator.CreateInstance(typeof(T), control, property);
    }

    /// <summary>The facade of the control, for the property the adapter is.</summary>
    public IControlFacade ControlFacade(Control control, IPropertyAdapter propertyAdapter)
    {
      return CreateFacade(control, propertyAdapter as Property.ITfpProperty) as IControlFacade;
    }
  }
}
