using System;
using System.Windows.Forms;

namespace Siemens.Welrator.OpcUa.UserInterface.CustomerMessageBox
{
    /// <summary>
    /// Two option buttons below a feedback message; each change tells the notifier which of the
    /// two is checked. The first one is checked at the start.
    /// </summary>
    internal class OptionButtonPanel : UserControl
    {
        private readonly RadioButton m_Button1 = new RadioButton { Name = "Button1", Text = "Button1", Checked = true, AutoSize = true, Top = 3, Left = 3 };
        private readonly RadioButton m_Button2 = new RadioButton { Name = "Button2", Text = "Button2", AutoSize = true, Top = 26, Left = 3 };
        private readonly Action<bool, bool> m_Notifier;

        public OptionButtonPanel(Action<bool, bool> notifier)
        {
            m_Notifier = notifier;
            Controls.Add(m_Button1);
            Controls.Add(m_Button2);
            Height = 50;
            m_Button1.CheckedChanged += OnCheckedChanged;
            m_Button2.CheckedChanged += OnCheckedChanged;
        }

        private void OnCheckedChanged(object sender, EventArgs e)
        {
            m_Notifier?.Invoke(m_Button1.Checked, m_Button2.Checked);
        }
    }
}
