/*
 * Presents Header as a commissioning view, passing false and MAN_ON?Online to the base
 * constructor.
 */
using Siemens.Welrator.Tech.Pcs.MainObjCtrs.FrameAppCfg;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContC.Commissioning
{
    internal class HeaderView : CommissioningViewDlc<Header>
    {
        protected HeaderView()
            : base(false, "MAN_ON?Online")
        {
        }

        public override void SetViewContext()
        {
            base.SetViewContext();

            // Runs only after the base context is set, and configures tracing before signals.
            this.DomainClass.ConfigTracing();
            this.DomainClass.ConfigureSignals();
        }
    }
}
