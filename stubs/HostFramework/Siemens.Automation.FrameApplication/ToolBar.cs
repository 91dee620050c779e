// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Siemens.Automation.FrameApplication
{
    /// <summary>A tool bar: its items in the order they were added.</summary>
    public class ToolBar : List<Control>
    {
        public BarItemBuilder BarItemBuilder { get; } = new BarItemBuilder();
    }

    /// <summary>Makes the items of a tool bar.</summary>
    public class BarItemBuilder
    {
        /// <summary>An item showing the control (the stand-in's item is the control itself).</summary>
        public Control CreateControlWrapper(Control control) => control;
    }
}
