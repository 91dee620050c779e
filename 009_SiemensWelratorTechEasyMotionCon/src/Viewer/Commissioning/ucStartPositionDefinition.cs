using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;
using System.Windows.Forms;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    /// <summary>
    /// UserControl for entering the start position of a test run
    /// </summary>
    public partial class ucStartPositionDefinition : Automation.UI.Controls.UserControl
    {
        #region Control Methods
        /// <summary>
        /// Constructor.
        /// </summary>
        public ucStartPositionDefinition()
        {
            // Creates one group box holding the start position field, its unit label and captions.
            // The field starts empty.
            InitializeComponent();
        }

        /// <summary>
        /// Cleaning up.
        /// </summary>
        /// <param name="disposing">Indicatesspecifies, if managed resources are to be freed.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null after InitializeComponent, so without this check Dispose would
            // throw.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base disposes the group box and its children.
            base.Dispose(disposing);
        }
        #endregion
    }
}
