// Part of the stand-in for the host framework.
namespace Siemens.Automation.UI.Controls
{
    /// <summary>A button that shows an icon (and optionally its text).</summary>
    public class IconicButton : Button
    {
        public IconicButtonLayout ButtonLayout { get; set; }

        public bool EnableAutoPreselect { get; set; }
    }
}
