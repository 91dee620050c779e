// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public interface IWindowManager
    {
        dynamic ApplicationFrameWindow { get; set; }
    }
}
