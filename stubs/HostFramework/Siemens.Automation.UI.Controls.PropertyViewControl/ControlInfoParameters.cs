// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    public class ControlInfoParameters
    {
        public ControlInfoProvider DelegateToRetrieveInformation { get; set; }
        public Siemens.Automation.Basics.MultiLanguageString MultiLanguageText { get; set; }
        public string Tag { get; set; }
        public int RowSpan { get; set; }
        public int ControlWidth { get; set; }
        public DefaultVisualizationState DefaultVisualizationState { get; set; }
    }
}
