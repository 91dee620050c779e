namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Tools.LED
{
    /// <summary>
    /// LED with Text control.
    /// Overrides base LED and wraps LED functionality with an additional label right to LED.
    /// </summary>
    public sealed partial class LEDWithTextEM : Siemens.Automation.UI.Controls.LED, System.IServiceProvider
    {
        #region Control life cycle

        /// <summary>
        /// Initializes a new instance of the <see cref="LEDWithTextEM"/> class.
        /// </summary>
        public LEDWithTextEM()
        {
            // The label must exist before it is enabled and before the tooltip is attached to it.
            InitializeComponent();
            m_Label.Enabled = true;
            ConnectToolTip();
        }

        #endregion
    }
}
