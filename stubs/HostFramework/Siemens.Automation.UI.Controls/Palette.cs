// Part of the stand-in for the host framework.
using System.Windows.Forms;
using System;

namespace Siemens.Automation.UI.Controls
{
    /// <summary>A panel with a header that shows its caption above its child container.</summary>
    public class Palette : System.Windows.Forms.Panel
    {
        /// <summary>The height of the header: one line of its caption.</summary>
        public int HeaderHeight => Font.Height + 6;
        public bool Collapsed { get; set; }
        /// <summary>The height of the child container below the header.</summary>
        public int ContainerHeight { get; set; }
        public event EventHandler CollapsedChanged;
        public dynamic Caption { get; set; }
        public Control ChildContainer { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Caption?.ToString(), Font, new System.Drawing.Rectangle(0, 0, Width, HeaderHeight), ForeColor, TextFormatFlags.VerticalCenter);
        }
    }
}
