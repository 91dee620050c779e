// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Automation.UI.Controls
{
    public class Label : System.Windows.Forms.Label
    {
        private MultiLanguageString m_MultiLanguageText;

        public LabelLine LabelLines { get; set; }

        public SchemaType SchemaType { get; set; }

        public LabelStyle Style { get; set; }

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

        public const string LabelMethod = "label_Method";

        public const string LabelMethodList = "label_MethodList";

        public const string LabelReadWriteList = "label_ReadWriteList";


        /// <summary>The theme of the user interface.</summary>
        public Siemens.Automation.UI.Theming.Theme Theme => Siemens.Automation.UI.Theming.ThemeManager.Instance.GetTheme();
    }
}
