// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Siemens.Welrator.HwConfiguration.Connections.Block.Facade;

namespace Siemens.Automation.FrameApplication.WindowManager
{
    /// <summary>
    /// A view frame shown as a dialog: a window with the view's control above the dialog's buttons. The stand-in shows it
    /// without blocking: Show lets the stand-in's user act on the view and press the button <see cref="Answer"/> names.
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

        private Form m_Window;

        /// <summary>The dialog's own window: the view's control fills it above the row of the dialog's buttons.</summary>
        Control IDialogFrame.FrameControl
        {
            get { return Window; }
            set { }
        }

        private Form Window
        {
            get
            {
                if (m_Window == null)
                {
                    m_Window = new Form { Text = Id, Width = 600, Height = 450, StartPosition = FormStartPosition.CenterScreen };
                    var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(8) };
                    foreach (DialogFrameButton button in (DialogButtons as IEnumerable<DialogFrameButton>) ?? Enumerable.Empty<DialogFrameButton>())
                    {
                        buttons.Controls.Add(new System.Windows.Forms.Button { Text = button.ButtonType?.ToString(), Tag = button });
                    }
                    m_Window.Controls.Add(new Panel { Dock = DockStyle.Fill });
                    m_Window.Controls.Add(buttons);
                }
                return m_Window;
            }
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
            // the window fits the view's control, and at least its own size
            Window.ClientSize = new System.Drawing.Size(Math.Max(Window.ClientSize.Width, control.Width), Math.Max(Window.ClientSize.Height, control.Height + Window.Controls[1].Height));
            control.Dock = DockStyle.Fill;
            Window.Controls[0].Controls.Add(control);
            ShowButtons();
            Window.Show();
            Application.DoEvents();
            try
            {
                User?.Invoke(control);
                ShowButtons();
                Application.DoEvents();
                return Press();
            }
            finally
            {
                // the window closes; the view's control stays with the view
                Window.Controls[0].Controls.Remove(control);
                m_Window.Close();
                m_Window = null;
            }
        }

        /// <summary>The window's buttons show whether the dialog enables them.</summary>
        private void ShowButtons()
        {
            foreach (Control button in Window.Controls[1].Controls)
            {
                button.Enabled = !Equals(((DialogFrameButton)button.Tag).ButtonEnabled, false);
            }
        }

        /// <summary>The user presses the button <see cref="Answer"/> names.</summary>
        private System.Windows.Forms.DialogResult Press()
        {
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
