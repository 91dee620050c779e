using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic;
using Siemens.Welrator.Tech.EasyMotionControl.BusinessLogic.Resources;
using Siemens.Welrator.Tech.EasyMotionControl.DomainLogic.Tools;
using System.Windows.Forms;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    /// <summary>
    /// Control for displaying the results of axis referencing resp. setting the actual value of drive axis and external encoder.
    /// </summary>
    public partial class ucReferenceAxisResult : Automation.UI.Controls.UserControl
    {
        #region Control Methods
        /// <summary>
        /// Constructor.
        /// </summary>
        public ucReferenceAxisResult()
        {
            // Creates one group box holding the reference position field, its unit label and
            // captions. The field starts with empty text.
            InitializeComponent();
        }
        /// <summary>
        /// Cleaning up.
        /// </summary>
        /// <param name="disposing">Indicatesspecifies, if managed resources are to be freed.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this null check keeps Dispose from
            // throwing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base disposes the group box and its child controls.
            base.Dispose(disposing);
        }
        #endregion
    }
}
