// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Automation.Basics;
using System.Windows.Forms;

namespace Siemens.Automation.UI.Controls
{
    public class ComboBox : System.Windows.Forms.ComboBox
    {
        public ComboBoxDropDownListWidth ComoBoxDropDownListWidth { get; set; }

        public bool DisplayContextMenu { get; set; }

        public ImageList ImageList { get; set; }

        public MultiLanguageString MultiLanguageText { get; set; }

        public string PromptText { get; set; }

        public List<int> SeparatorsList { get; set; }

        public bool ShowPromptText { get; set; }

        public bool ShowUnitText { get; set; }

        public string UnitText { get; set; }

        public new bool MouseHover { get; set; }

        public bool DisplayIcons { get; set; }

        public dynamic AddImageToItem(params object[] args) { return null; }

        public bool ReadOnly { get; set; }
    }
}
