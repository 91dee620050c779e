// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Drawing;
using Siemens.Automation.Basics;

namespace Siemens.Automation.UI.Controls
{
    public class CheckBox : System.Windows.Forms.CheckBox
    {
        public Rectangle AreaRectangle { get; set; }

        public LabelLine LabelLines { get; set; }

        public bool ReadOnly { get; set; }

        private MultiLanguageString m_MultiLanguageText;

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
    }
}
