/*
 * Declares a view deriving from WrapViewDlc with ucStartPositionDefinition as its control type,
 * adding nothing.
 */
using Siemens.Welrator.Tech.EasyMotionControl.Editor;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning
{
    internal class StartPositionView : WrapViewDlc<Siemens.Welrator.Tech.EasyMotionControl.Viewer.Commissioning.ucStartPositionDefinition>
    {
    }
}
