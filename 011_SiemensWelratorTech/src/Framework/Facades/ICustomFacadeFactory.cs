using System.Windows.Forms;

namespace Siemens.Welrator.Tech.Framework.Facades
{
  /// <summary>
  /// Served by a property that is bound to a control in a special way: creates the facade that
  /// connects the property to that control.
  /// </summary>
  public interface ICustomFacadeFactory
  {
    object CreateFacade(Control control, Property.ITfpProperty property);
  }
}
