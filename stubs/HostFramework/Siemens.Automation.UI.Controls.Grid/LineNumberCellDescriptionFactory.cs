// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.Grid
{
    public class LineNumberCellDescriptionFactory : Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData.ICellDescriptionFactory
    {
        public LineNumberCellDescriptionFactory()
        {
        }

        public LineNumberCellDescriptionFactory(params object[] args)
        {
        }
    }
}
