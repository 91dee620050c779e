namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    using Siemens.Welrator.Tech.EasyMotionControl.Editor;

    /// <summary>
    /// User control of the wiring test.
    /// </summary>
    public partial class ucWiringTest : Siemens.Automation.UI.Controls.UserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ucWiringTest"/> class.
        /// </summary>
        public ucWiringTest()
        {
            // Builds the group box that holds the control panel at the top and the wiring-test
            // motor panel below it, at 850 by 307 pixels with no auto-scaling.
            this.InitializeComponent();
        }
        #endregion
    }
    /// <summary>
    /// Class WiringTestView.
    /// Implements the <see cref="Siemens.Simatic.Tech.EasyMotionControl.Editor.WrapViewDlc{ucWiringTest}" />
    /// </summary>
    /// <seealso cref="Siemens.Simatic.Tech.EasyMotionControl.Editor.WrapViewDlc{ucWiringTest}" />
    internal class WiringTestView : WrapViewDlc<ucWiringTest>
    {
    }
}
