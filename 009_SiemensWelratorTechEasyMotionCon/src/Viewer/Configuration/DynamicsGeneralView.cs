/*
 * Declares a view over the UCDynamicsGeneral control through a generic view base, and allows
 * printing it.
 */
namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    using System.Windows.Forms;

    using Siemens.Automation.UI.Controls;
    using Siemens.Welrator.Tech.Framework.Editor;

    /// <summary>
    /// Provides the dynamic general view.
    /// </summary>
    internal class DynamicsGeneralView : TfpAbstractViewDlc<UCDynamicsGeneral>
    {
        /// <summary>
        /// Returns true in every case, so printing this view is never refused.
        /// </summary>
        public override bool ViewPrintAllowed()
        {
            return true;
        }
    }
}
