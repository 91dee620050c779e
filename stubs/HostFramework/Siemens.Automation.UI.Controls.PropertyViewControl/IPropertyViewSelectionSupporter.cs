// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    public interface IPropertyViewSelectionSupporter
    {
        /// <summary>Selects what the selection info names (a control of a page) in the view.</summary>
        void Select(object propertyViewSelectionInfo);
    }
}
