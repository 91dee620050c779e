using System;
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.EditPasswordControl
{
    /// <summary>
    /// Content of the password drop-down: the password is typed twice and written to the property
    /// adapter only when both entries match; Cancel leaves the adapter as it is.
    /// </summary>
    internal class EditPasswordControl : UserControl
    {
        private readonly EditPasswordTypeEditor m_Editor;
        private readonly IPropertyAdapter m_PropertyAdapter;
        private readonly TextBox m_Password = new TextBox { UseSystemPasswordChar = true, Dock = DockStyle.Top, Name = "textBoxPassword" };
        private readonly TextBox m_Confirmation = new TextBox { UseSystemPasswordChar = true, Dock = DockStyle.Top, Name = "textBoxConfirmation" };

        public EditPasswordControl(EditPasswordTypeEditor editor, IPropertyAdapter propertyAdapter)
        {
            m_Editor = editor;
            m_PropertyAdapter = propertyAdapter;

            var ok = new Button { Text = "OK", Dock = DockStyle.Left, Name = "buttonOk" };
            var cancel = new Button { Text = "Cancel", Dock = DockStyle.Right, Name = "buttonCancel" };
            ok.Click += (sender, e) => Accept(sender, e);
            cancel.Click += (sender, e) => Cancel(sender, e);
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 26 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);

            Controls.Add(buttons);
            Controls.Add(m_Confirmation);
            Controls.Add(m_Password);
            Size = new Size(220, 80);
        }

        /// <summary>
        /// Set when the drop-down was left through Cancel.
        /// </summary>
        public bool IsCancelButtonClicked { get; private set; }

        /// <summary>
        /// The accepted confirmation; empty until both entries matched.
        /// </summary>
        public string Confirmation { get; private set; } = string.Empty;

        /// <summary>
        /// Both entries must match; otherwise the confirmation box is marked and the drop-down
        /// stays open.
        /// </summary>
        internal bool Accept(object sender, EventArgs e)
        {
            if (m_Password.Text != m_Confirmation.Text)
            {
                m_Confirmation.BackColor = Color.MistyRose;
                return false;
            }
            Confirmation = m_Confirmation.Text;
            m_PropertyAdapter.PropertyValue = m_Password.Text;
            m_Editor?.CloseEditUserTypeEditor(sender, e);
            return true;
        }

        internal void Cancel(object sender, EventArgs e)
        {
            IsCancelButtonClicked = true;
            m_Editor?.CloseEditUserTypeEditor(sender, e);
        }

        /// <summary>
        /// Fills both entries, as typed by the user.
        /// </summary>
        internal void Enter(string password, string confirmation)
        {
            m_Password.Text = password;
            m_Confirmation.Text = confirmation;
        }
    }
}
