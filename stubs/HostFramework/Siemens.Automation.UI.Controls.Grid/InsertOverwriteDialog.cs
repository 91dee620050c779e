// Part of the stand-in for the host framework.
using System.Windows.Forms;

namespace Siemens.Automation.UI.Controls.Grid
{
    /// <summary>Asks whether pasted rows go in before the selection or overwrite it.</summary>
    public class InsertOverwriteDialog : Form
    {
        private readonly RadioButton m_Insert = new RadioButton { Checked = true, Top = 10, Left = 10, Width = 260 };
        private readonly RadioButton m_Overwrite = new RadioButton { Top = 40, Left = 10, Width = 260 };

        public InsertOverwriteDialog()
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Top = 75, Left = 110 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Top = 75, Left = 195 };
            Controls.AddRange(new Control[] { m_Insert, m_Overwrite, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(290, 110);
        }

        public string InsertRadioButtonText
        {
            get { return m_Insert.Text; }
            set { m_Insert.Text = value; }
        }

        public string OverwriteRadioButtonText
        {
            get { return m_Overwrite.Text; }
            set { m_Overwrite.Text = value; }
        }

        /// <summary>The mode the user picked.</summary>
        public AutoFilloutMode FillOutMode
        {
            get { return m_Overwrite.Checked ? AutoFilloutMode.Overwrite : AutoFilloutMode.Insert; }
            set { m_Overwrite.Checked = value == AutoFilloutMode.Overwrite; m_Insert.Checked = !m_Overwrite.Checked; }
        }
    }
}
