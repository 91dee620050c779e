/*
 * Declares a view class that adds nothing to its generic base, which it parameterizes with
 * HSC1500IntrfaceView.
 */
using Siemens.Welrator.Tech.TmBase.Editor;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    class CommissioningStatusView : TechAbstractViewDlc<HSC1500IntrfaceView>
    {
        /// <summary>
        /// Does nothing itself, so only the base class's parameterless constructor runs.
        /// </summary>
        public CommissioningStatusView()
        {
        }
    }
}
