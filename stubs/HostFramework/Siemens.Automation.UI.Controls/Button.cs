// Part of the stand-in for the host framework.
using System.Drawing;
using Siemens.Automation.Basics;

namespace Siemens.Automation.UI.Controls
{
    /// <summary>A button whose text can come from a resource and that can show an icon.</summary>
    public class Button : System.Windows.Forms.Button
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

        /// <summary>The icon shown while the button is enabled.</summary>
        public Image IconNormal { get; set; }

        public ShowIcon ShowIcon { get; set; }
    }
}
