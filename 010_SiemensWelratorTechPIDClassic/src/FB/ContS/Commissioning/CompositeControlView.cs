/*
 * Embeds the CompositionControl user control in the generic CommissioningViewDlc framework and
 * adds no behaviour of its own.
 */
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.FB.PID.Basic;
using System.Timers;
using Siemens.Welrator.Tech.PIDClassic.FB.HelperClass;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContS.Commissioning
{
    internal class CompositeControlView :
        CommissioningViewDlc<CompositionControl>
    {
        // constructor
        public CompositeControlView() :
                    base(false, "")
        { }

    }
}
