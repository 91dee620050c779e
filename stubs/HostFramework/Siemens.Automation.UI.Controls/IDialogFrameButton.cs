// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public interface IDialogFrameButton
    {
        dynamic ButtonType { get; set; }
        dynamic ButtonEnabled { get; set; }
    }
}
