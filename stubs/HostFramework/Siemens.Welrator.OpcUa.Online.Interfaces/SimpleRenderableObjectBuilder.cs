// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Online.Interfaces
{
    public class SimpleRenderableObjectBuilder
    {
        /// <summary>A new, empty tool bar.</summary>
        public Siemens.Automation.FrameApplication.ToolBar CreateToolBar(object owner) => new Siemens.Automation.FrameApplication.ToolBar();
    }
}
