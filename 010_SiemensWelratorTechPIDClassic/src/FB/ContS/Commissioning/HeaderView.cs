/*
 * Wraps the Header control as a commissioning view; setting the view context also configures
 * tracing and signals on its domain class.
 */
using Siemens.Welrator.Tech.FB.PID.Basic;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContS.Commissioning
{
    internal class HeaderView :
        CommissioningViewDlc<Header>
    {
        #region Constructor
        // constructor
        private HeaderView()
            : base(false, "LMNS_ON?Online")
        { }

        /// <summary>
        /// Configures tracing and signals of the domain class
        /// </summary>
        public override void SetViewContext()
        {
            // Base context setup runs before the domain-class configuration calls.
            base.SetViewContext();
            DomainClass.ConfigTracing();
            DomainClass.ConfigureSignals();
        }
        #endregion
    }
}
