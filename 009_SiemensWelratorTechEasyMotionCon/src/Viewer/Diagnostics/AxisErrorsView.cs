/*
 * Binds the generic view base to the ucAxisError control, adding no members.
 */
using Siemens.Welrator.Tech.EasyMotionControl.Viewer.Diagnostics;
using Siemens.Welrator.Tech.Framework.Editor;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Diagnostics
{
    class AxisErrorsView : TfpAbstractViewDlc<ucAxisError>
    {
    }
}
