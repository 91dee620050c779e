// Part of the stand-in for the host framework.
namespace Siemens.Automation.UI.Controls
{
    public class NumericUpDown : System.Windows.Forms.NumericUpDown
    {

        public bool DisplayContextMenu { get; set; }

        public int MaxLength { get; set; }

        public bool Modified { get; set; }

        public string PromptText { get; set; }

        public bool ShouldValidateValue { get; set; }

        public bool ShowPromptText { get; set; }

        public bool ShowUnitText { get; set; }

        public string UnitText { get; set; }
    }
}
