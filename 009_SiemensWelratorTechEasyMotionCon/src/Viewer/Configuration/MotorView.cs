/*
 * Declares a motor view that keeps the base view's behaviour and only enables printing.
 */
using Siemens.Welrator.Tech.Framework.Editor;
using Siemens.Welrator.Tech.Framework.Property;
using Siemens.Automation.Basics.DataBinding;
using System.Windows.Forms;
using Siemens.Welrator.Tech.Framework;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    internal class MotorView : TfpAbstractViewDlc<ucMotor>
    {
        /// <summary>
        /// Returning true allows this view to be printed.
        /// </summary>
        public override bool ViewPrintAllowed()
        {
            return true;
        }
    }
}
