using Siemens.Welrator.Tech.TmBase.Editor;

namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Commissioning
{
    /// <summary>
    /// UI framework view containing the Interface controls.
    /// </summary>
    internal class InterfaceView : TechAbstractViewDlc<IntrfaceControl>
    {
    }
}
