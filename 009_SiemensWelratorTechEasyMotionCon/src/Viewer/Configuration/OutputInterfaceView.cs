using Siemens.Welrator.Tech.Framework.Editor;
using System.Windows.Forms;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    /// <summary>
    /// This class is necessary to register the output interface configuration as a
    /// view to Create/Automation Designer
    /// </summary>
    internal class OutputInterfaceView : TfpAbstractViewDlc<ucOutputInterface>
    {
        /// <summary>
        /// This method allows you to print all views, not just the active one.  
        /// </summary>
        /// <returns>Returns true for favorable printing</returns>
        public override bool ViewPrintAllowed()
        {
            // Always true, so this view is printed with all views, not only when it is active; no
            // state of the control is checked first.
            return true;
        }
    }
}
