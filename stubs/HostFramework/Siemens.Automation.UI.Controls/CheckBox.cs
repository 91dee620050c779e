// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Automation.UI.Controls
{
    /// <summary>A check box whose text can come from a resource.</summary>
    public class CheckBox : System.Windows.Forms.CheckBox
    {
        private MultiLanguageString m_MultiLanguageText;

        public MultiLanguageString MultiLanguageText
        {
            get { return m_MultiLanguageText; }
            set
            {
                m_MultiLanguageText = value;
                Text = value?.ToString() ?? string.Empty;
            }
        }
    }
}
