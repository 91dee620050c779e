// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;
using System.Drawing;

namespace Siemens.Automation.UI.Controls
{
    public class Button : System.Windows.Forms.Button
    {
        /// <summary>A button without a multilingual text has an empty one.</summary>
        private MultiLanguageString m_MultiLanguageText = new MultiLanguageString(string.Empty);

        public Bitmap IconDisabled { get; set; }

        public Bitmap IconDown { get; set; }

        public Bitmap IconNormal { get; set; }

        public Bitmap IconOver { get; set; }

        public ShowIcon ShowIcon { get; set; }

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

        /// <summary>A switch-mode button stays pressed until it is clicked again.</summary>
        public bool SwitchMode { get; set; }

        public bool SwitchState { get; set; }
    }
}
