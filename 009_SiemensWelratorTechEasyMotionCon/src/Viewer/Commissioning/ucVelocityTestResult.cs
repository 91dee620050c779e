namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    using Siemens.Automation.UI.Controls;
    using Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
    using Welrator.Tech.EasyMotionControl.DomainLogic.Tools;
    using Welrator.Tech.EasyMotionControl.Editor;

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
    /// Implements the <see cref="Siemens.Welrator.Tech.EasyMotionControl.Editor.WrapViewDlc{ucVelocityTestResult}" />
    /// </summary>
    /// <seealso cref="Siemens.Welrator.Tech.EasyMotionControl.Editor.WrapViewDlc{ucVelocityTestResult}" />
    internal class VelocityTestResultView : WrapViewDlc<ucVelocityTestResult>
    {
    }
}
