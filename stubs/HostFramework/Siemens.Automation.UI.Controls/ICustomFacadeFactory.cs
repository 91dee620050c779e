// Part of the stand-in for the host framework.
using System.Windows.Forms;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Automation.UI.Controls
{
    /// <summary>Makes the facade that binds a control of a custom kind to a property adapter.</summary>
    public interface ICustomFacadeFactory
    {
        IControlFacade ControlFacade(Control control, IPropertyAdapter propertyAdapter);
    }
}
