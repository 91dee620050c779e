namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    using Siemens.Welrator.Tech.EasyMotionControl.Editor;

    /// <summary>
    /// User control of the wiring test result.
    /// </summary>
    public partial class ucWiringTestResult : Siemens.Automation.UI.Controls.UserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ucWiringTestResult"/> class.
        /// </summary>
        public ucWiringTestResult()
        {
            this.InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Clearing Checked right after the click leaves the Yes option unselected in the control
        /// itself; the Tag "WiringTestResult##True" carries the answer.
        /// </summary>
        private void OnYesButtonClicked(object sender, System.EventArgs e)
        {
            this.rbYes.Checked = false;
        }

        /// <summary>
        /// Unchecks No straight after the click for the same reason; its Tag reads
        /// "WiringTestResult##False".
        /// </summary>
        private void OnNoButtonClicked(object sender, System.EventArgs e)
        {
            this.rbNo.Checked = false;
        }
    }

    /// <summary>
    /// Class WiringTestResultView.
    /// Implements the <see cref="Siemens.Welrator.Tech.EasyMotionControl.Editor.WrapViewDlc{ucWiringTestResult}" />
    /// </summary>
    /// <seealso cref="Siemens.Welrator.Tech.EasyMotionControl.Editor.WrapViewDlc{ucWiringTestResult}" />
    internal class WiringTestResultView : WrapViewDlc<ucWiringTestResult>
    {
    }

}
