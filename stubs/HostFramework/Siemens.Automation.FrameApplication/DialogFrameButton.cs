// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication
{
    /// <summary>A button of a dialog frame: OK, Cancel, ...</summary>
    public class DialogFrameButton : Siemens.Automation.UI.Controls.IDialogFrameButton
    {
        public DialogFrameButton(string buttonType)
        {
            ButtonType = buttonType;
        }

        public dynamic ButtonType { get; set; }

        public dynamic ButtonEnabled { get; set; } = true;
    }
}
