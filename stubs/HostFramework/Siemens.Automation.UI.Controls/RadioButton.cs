// Part of the stand-in for the host framework.
using System.Drawing;

namespace Siemens.Automation.UI.Controls
{
    public class RadioButton : System.Windows.Forms.RadioButton
    {
        public Rectangle AreaRectangle { get; set; }

        public LabelLine LabelLines { get; set; }

        public bool ReadOnly { get; set; }

        private Siemens.Automation.Basics.MultiLanguageString m_MultiLanguageText;

        /// <summary>The text by language; setting it shows its text.</summary>
        public Siemens.Automation.Basics.MultiLanguageString MultiLanguageText
        {
            get { return m_MultiLanguageText; }
            set
            {
                m_MultiLanguageText = value;
                if (value != null)
                {
                    Text = value.ToString();
                }
            }
        }
    }
}
