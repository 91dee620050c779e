// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    public interface IIncrementalPropertyView
    {
        dynamic EndPage(params object[] args);
        dynamic AddNode(params object[] args);
        dynamic BeginPage(params object[] args);
        dynamic BeginSection(params object[] args);
        void BeginControlUnit(bool resizeHandling = false);
        dynamic AddControl(params object[] args);
        dynamic EndControlUnit(params object[] args);
        dynamic AddRowBreak(params object[] args);
        dynamic EndSection(params object[] args);
    }
}
