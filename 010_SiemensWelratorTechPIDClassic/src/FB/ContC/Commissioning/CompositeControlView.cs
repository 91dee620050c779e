/*
 * Presents CompositeControl as a commissioning view, passing false and an empty string to the base
 * constructor.
 */
using Siemens.Welrator.Tech.Pcs.MainObjCtrs.FrameAppCfg;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContC.Commissioning
{
    internal class CompositeControlView : CommissioningViewDlc<CompositeControl>
    {
        public CompositeControlView()
            : base(false, "")
        {
        }
    }
}
