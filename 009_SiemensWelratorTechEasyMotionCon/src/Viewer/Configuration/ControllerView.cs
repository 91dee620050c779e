/*
 * Wraps ucController as an editor view, and its print check returns true in every case.
 */
using Siemens.Welrator.Tech.Framework.Editor;


namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    internal class ControllerView : TfpAbstractViewDlc<ucController>
    {
        #region Public Methods and Operators

        public override bool ViewPrintAllowed()
        {
            return true;
        }

        #endregion


    }
}
