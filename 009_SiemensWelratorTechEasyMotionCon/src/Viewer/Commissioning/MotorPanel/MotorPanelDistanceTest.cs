/*
 * Builds the distance-test motor panel from its designer layout, then limits its preset velocity
 * input.
 */
namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning.MotorPanel
{
    public partial class MotorPanelDistanceTest : ucMotorCPanel
    {
        public MotorPanelDistanceTest()
        {
            this.InitializeComponent();
            // The preset velocity for this test cannot exceed 100.
            this.numericUpDownPresetVelocity.Maximum = 100;
        }
    }
}
