/*
 * Hosts the ucInputInterface control as an editor view and allows this view to be printed.
 */
using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    class InputInterfaceView : TfpAbstractViewDlc<ucInputInterface>
    {
        public override bool ViewPrintAllowed()
        {
            return true;
        }
    }
}
