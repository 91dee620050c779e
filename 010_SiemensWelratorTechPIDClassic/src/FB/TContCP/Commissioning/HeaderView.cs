
/*
 * Binds the Header control as a commissioning view, then configures tracing and signals on its
 * domain class.
 */
namespace Siemens.Welrator.Tech.PIDClassic.FB.TContCP.Commissioning
{
    
    /// <summary>
    /// View of Dlc named Header
    /// </summary>
    internal class HeaderView : CommissioningViewDlc<Header>
    {
        private HeaderView()
            : base(false, "MAN_ON?Online")
        {
        }

        /// <summary>
        /// Intialization
        /// </summary>
        public override void SetViewContext()
        {
            // The base context is set first, before tracing and then signals are configured.
            base.SetViewContext();
            this.DomainClass.ConfigTracing();
            this.DomainClass.ConfigureSignals();
        }
    }
}
