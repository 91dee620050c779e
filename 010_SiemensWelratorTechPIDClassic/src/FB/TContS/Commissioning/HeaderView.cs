/*
 * Commissioning view for the Header control, which holds a cycle-time selector and Start and Stop
 * trace buttons. Setting its view context also configures tracing and signals.
 */
#region Imports


using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;


#endregion

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContS.Commissioning
{
	internal class HeaderView : CommissioningViewDlc<Header>
	{
		private HeaderView() : base(false, "LMNS_ON?Online")
		{
		}

		public override void SetViewContext()
		{
			base.SetViewContext();

			// Tracing is configured before signals, and both calls run after the base setup each
			// time the view context is set.
			DomainClass.ConfigTracing();
			DomainClass.ConfigureSignals();
		}
	}
}
