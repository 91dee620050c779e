/*
 * Builds the velocity-test motor panel and limits its preset velocity input to 100.
 */
namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning.MotorPanel
{
    public partial class MotorPanelVelocityTest : ucMotorCPanel
    {
        public MotorPanelVelocityTest()
        {
            // InitializeComponent here never sets Maximum, so this cap survives being applied
            // first.
            this.numericUpDownPresetVelocity.Maximum = 100;
            this.InitializeComponent();
        }
    }
}
