// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    public enum DefaultVisualizationState
    {
        Normal,
        ReadOnly,
        Hidden
    }
}
