/*
 * Builds the wiring-test motor panel from its designer layout, with a lower velocity limit.
 */
namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning.MotorPanel
{
    public partial class MotorPanelWiringTest : ucMotorCPanel
    {
        public MotorPanelWiringTest()
        {
            this.InitializeComponent();
            // This test allows a preset velocity of at most 10, not 100.
            this.numericUpDownPresetVelocity.Maximum = 10;
        }
    }
}
