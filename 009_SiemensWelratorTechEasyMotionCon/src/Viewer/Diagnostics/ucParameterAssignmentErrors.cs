/*
 * Shows axis parameter errors as disabled LEDs, grouped into soft-stop (ten) and hard-stop (nine)
 * boxes.
 */
namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Diagnostics
{
    public partial class ucParameterAssignmentErrors : Siemens.Automation.UI.Controls.UserControl
    {
        public ucParameterAssignmentErrors()
        {
            // Creates and places every LED; without this call the control stays empty.
            InitializeComponent();
        }
    }
}
