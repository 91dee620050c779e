/*
 * A user control whose constructor builds the input-interface configuration layout from the
 * designer half of this partial class, and whose disposal frees that designer component container
 * before the base control.
 */
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic;
using Siemens.Welrator.Tech.Framework.Editor;
using System.Windows.Forms;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    public partial class ucInputInterface : Siemens.Automation.UI.Controls.UserControl
    {
        #region Construction and Destruction

        public ucInputInterface()
        {
            // Creates and assigns every child control field, so it must run before any field is
            // used.
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
