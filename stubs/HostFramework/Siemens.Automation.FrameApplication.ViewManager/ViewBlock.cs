// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication.ViewManager
{
    public class ViewBlock
    {
        public dynamic UpdateToolbar(params object[] args) => null;

        public ViewBlock(IViewFrame viewFrame)
        {
            ViewFrame = viewFrame;
        }

        public IViewFrame ViewFrame { get; }

        public int UpdateCount { get; private set; }

        public void UpdateToolbar() => UpdateCount++;
    }
}
