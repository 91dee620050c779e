namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    using Siemens.Automation.UI.Controls;
    using Simatic.Tech.EasyMotionControl.BusinessLogic.Resources;
    using Simatic.Tech.EasyMotionControl.DomainLogic.Tools;
    using Simatic.Tech.EasyMotionControl.Editor;

    /// <summary>
    /// User control of the velocity test result.
    /// </summary>
    public partial class ucVelocityTestResult : UserControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ucVelocityTestResult"/> class.
        /// </summary>
        public ucVelocityTestResult()
        {
            // The designer Tag strings such as
            // "Ax.MaxVelocity.ReadOnly.Commissioning?Configuration" are set here and stay as
            // literal text, so renaming a tag breaks any lookup that reads it.
            this.InitializeComponent();
        }
        #endregion
    }

    /// <summary>
    /// Class VelocityTestResultView.
    /// Implements the <see cref="Siemens.Simatic.Tech.EasyMotionControl.Editor.WrapViewDlc{ucVelocityTestResult}" />
    /// </summary>
    /// <seealso cref="Siemens.Simatic.Tech.EasyMotionControl.Editor.WrapViewDlc{ucVelocityTestResult}" />
    internal class VelocityTestResultView : WrapViewDlc<ucVelocityTestResult>
    {
    }
}
