/*
 * Wraps ucBasicGeneral as an editor view, and its print check returns true in every case.
 */
using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    internal class BasicView : TfpAbstractViewDlc<ucBasicGeneral>
    {
        #region Public Methods and Operators

        public override bool ViewPrintAllowed()
        {
            return true;
        }

        #endregion
    }
}
