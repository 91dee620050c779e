// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication
{
    public class ToolBarControl : System.Windows.Forms.Control
    {
        private ToolBar m_Bar;

        /// <summary>The bar shown: its items become the control's children, in order.</summary>
        public ToolBar Bar
        {
            get { return m_Bar; }
            set
            {
                m_Bar = value;
                Controls.Clear();
                if (value != null)
                {
                    Controls.AddRange(value.ToArray());
                }
            }
        }
    }
}
