/*
 * Hosts the CompositionControl user control as a commissioning view. It adds nothing beyond its
 * constructor, so its behavior is inherited from CommissioningViewDlc.
 */
#region Imports


using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls;
using Siemens.Welrator.Tech.FB;
using Siemens.Welrator.Tech.Framework;
using Siemens.Welrator.Tech.Mode.Base;
using Siemens.Welrator.Tech.PIDClassic.FB.Commissioning;

#endregion

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContS.Commissioning
{
	internal class CompositeControlView : CommissioningViewDlc<CompositionControl>
	{
		public CompositeControlView() : base(false, "")
		{
		}
	}
}
