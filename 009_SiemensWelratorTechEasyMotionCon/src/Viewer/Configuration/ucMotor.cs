/*
 * Shows one group of three text boxes and a drop-down list, each with a label, all laid out by
 * InitializeComponent.
 */
namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration {
    public partial class ucMotor : Siemens.Automation.UI.Controls.UserControl {
        public ucMotor() {
            // The child controls exist only after this call.
            InitializeComponent();
        }
    }
}
