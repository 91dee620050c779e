using System;
using System.Windows.Forms;

namespace Siemens.Welrator.Tech.Framework.Facades
{
  /// <summary>Creates facades of type T for the property it is registered with.</summary>
  public class CustomFacadeFactory<T> : ICustomFacadeFactory where T : class
  {
    public object CreateFacade(Control control, Property.ITfpProperty property)
    {
      return Activator.CreateInstance(typeof(T), control, property);
    }
  }
}
