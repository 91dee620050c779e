// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Automation.FrameApplication.ObjectPicker
{
    public interface IObjectPickerContext
    {
        IBrowsingFilter ListFilter { get; }
        bool IsSelectable(object selectedObject);
    }
}
