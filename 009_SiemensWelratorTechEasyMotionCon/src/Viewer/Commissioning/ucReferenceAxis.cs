/*
 * Reference axis user control whose constructor builds the designer layout and enables the motor
 * panel. DisableHomingForIncrementalEncoder, called by the homing view, switches that panel off
 * again.
 */
namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    using System.Windows.Forms;

    using Siemens.Automation.UI.Controls;

    public partial class ucReferenceAxis : Automation.UI.Controls.UserControl
    {
        #region Constructors

        public ucReferenceAxis()
        {
            InitializeComponent();
            this.motorPanelReferenceAxis1.Enabled = true;
        }
        #endregion Constructors

        internal void DisableHomingForIncrementalEncoder()
        {
            this.motorPanelReferenceAxis1.Enabled = false;
        }
    }
}
