using Siemens.Welrator.Tech.TmBase.Editor;

namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Diagnostics
{
    /// <summary>
    /// UI framework view containing the diagnostic controls.
    /// </summary>
    internal class StatusView : TechAbstractViewDlc<StatusControl>
    {
    }
}
