/*
 * Hosts the velocity test view: the constructor builds a group box with a control panel above a
 * motor panel, and Dispose frees designer components before the base control cleans up.
 */
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    public partial class ucVelocityTest : Automation.UI.Controls.UserControl
    {
        #region Control Methods
        /// <summary>
        /// Constructor.
        /// </summary>
        public ucVelocityTest()
        {
            this.InitializeComponent();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The shown InitializeComponent never assigns components, so it stays null here and
            // this guard skips its disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
