// Part of the stand-in for the host framework.
using System.Drawing;
using Siemens.Automation.Basics;

namespace Siemens.Automation.UI.Controls
{
    public class GroupBox : System.Windows.Forms.GroupBox
    {
        private MultiLanguageString m_MultiLanguageText;

        public GroupBoxStyles GroupBoxStyle { get; set; }

        public float LineWeight { get; set; } = 1;

        public MultiLanguageString MultiLanguageText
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

        public Color LineColor { get; set; }
    }
}
