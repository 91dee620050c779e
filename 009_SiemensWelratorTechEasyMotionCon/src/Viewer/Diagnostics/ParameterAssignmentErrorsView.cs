/*
 * Declares an editor view hosting ucParameterAssignmentErrors, adding no members of its own.
 */
using Siemens.Welrator.Tech.Framework.Editor;


namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Diagnostics
{
    class ParameterAssignmentErrorsView : TfpAbstractViewDlc<ucParameterAssignmentErrors>
    {
        #region Public Methods and Operators

        #endregion


    }
}
