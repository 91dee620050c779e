// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Siemens.Welrator.HwConfiguration.Connections.Block.Facade;

namespace Siemens.Automation.FrameApplication.WindowManager
{
    /// <summary>
    /// A view frame shown as a dialog. The stand-in shows no modal window: Show lays the view out and presses the
    /// button <see cref="Answer"/> names, as the user would.
    /// </summary>
    public class DialogFrame : ViewFrame, IDialogFrame
    {
        public DialogFrame(string id) : base(id)
        {
        }

        /// <summary>The button the stand-in's user presses ("OK" unless a run sets another).</summary>
        public static string Answer { get; set; } = "OK";

        public event EventHandler<DialogFrameButtonEventArgs> ButtonPressed;

        public bool CheckBoxState { get; set; }

        public dynamic DialogButtons { get; set; } = new List<DialogFrameButton> { new DialogFrameButton("OK"), new DialogFrameButton("Cancel") };

        public dynamic DialogResult { get; set; }

        /// <summary>The dialog's own window: none, the stand-in shows the dialog in no window.</summary>
        Control IDialogFrame.FrameControl
        {
            get { return null; }
            set { }
        }

        /// <summary>The buttons pressed so far.</summary>
        public List<string> Pressed { get; } = new List<string>();

        /// <summary>What the stand-in's user does on the dialog's control before pressing the button (nothing unless a run sets it).</summary>
        public static Action<Control> User { get; set; }

        /// <summary>
        /// Shows the dialog: its view is laid out, the user acts on it and presses <see cref="Answer"/>. The result is the
        /// one the button's handlers set; where they set none the dialog stayed open and the user closes it: Cancel.
        /// </summary>
        public System.Windows.Forms.DialogResult Show()
        {
            Control control = FrameControl;
            control.Size = new System.Drawing.Size(600, 450);
            control.PerformLayout();
            User?.Invoke(control);
            if (DialogButtons is IEnumerable<DialogFrameButton> buttons && buttons.Any(b => Equals(b.ButtonType, Answer) && Equals(b.ButtonEnabled, false)))
            {
                // a disabled button cannot be pressed: the dialog stays open and the user closes it
                Pressed.Add(Answer + " (disabled)");
                return System.Windows.Forms.DialogResult.Cancel;
            }
            var e = new DialogFrameButtonEventArgs { DialogFrameButton = new DialogFrameButton(Answer) };
            Pressed.Add(Answer);
            ButtonPressed?.Invoke(this, e);
            return DialogResult is System.Windows.Forms.DialogResult set ? set : System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
