/*
 * Declares a view type deriving from WrapViewDlc with ucReferenceAxisResult as its control type,
 * adding nothing.
 */
using Siemens.Welrator.Tech.EasyMotionControl.Editor;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    internal class HomingTestResultView : WrapViewDlc<Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning.ucReferenceAxisResult>
    {
    }
}
