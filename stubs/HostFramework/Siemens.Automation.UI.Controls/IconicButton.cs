// Part of the stand-in for the host framework.
using System.Drawing;
namespace Siemens.Automation.UI.Controls
{
    /// <summary>A button that shows an icon (and optionally its text).</summary>
    public class IconicButton : Button
    {
        public IconicButtonLayout ButtonLayout { get; set; }

        public bool EnableAutoPreselect { get; set; }

        public bool SwitchState { get; set; }

        private Siemens.Automation.Basics.MultiLanguageString m_MultiLanguageText;

        /// <summary>The button's text, shown on it.</summary>
        public Siemens.Automation.Basics.MultiLanguageString MultiLanguageText
        {
            get => m_MultiLanguageText;
            set
            {
                m_MultiLanguageText = value;
                Text = value?.ToString();
            }
        }

        public Image IconNormal { get; set; }

        public Image IconOver { get; set; }

        public Image IconDown { get; set; }

        public Image IconDisabled { get; set; }

        public Image IconDefault { get; set; }

        public bool SwitchMode { get; set; }
    }
}
