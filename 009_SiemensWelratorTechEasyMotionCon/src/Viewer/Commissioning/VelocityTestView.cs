/*
 * Declares a view deriving from WrapViewDlc with ucVelocityTest as its control type, adding
 * nothing.
 */
using Siemens.Welrator.Tech.EasyMotionControl.Editor;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    internal class VelocityTestView : WrapViewDlc<Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning.ucVelocityTest>
    {
    }
}
