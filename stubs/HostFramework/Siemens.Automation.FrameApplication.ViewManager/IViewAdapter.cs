// Part of the stand-in for the host framework.
using System;
using System.Windows.Forms;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Automation.FrameApplication.ViewManager
{
    public interface IViewAdapter : IDisposable
    {
        void CreateFacades(Control control, IPropertyContainer propertyContainer);
        void Register(Control control);
    }
}
