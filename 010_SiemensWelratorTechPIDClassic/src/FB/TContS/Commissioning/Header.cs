#region Imports

using System.Windows.Forms;

using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls;

#endregion

namespace Siemens.Welrator.Tech.PIDClassic.FB.TContS.Commissioning
{
	/// <summary>
	/// Do not perform any operations in here, use HeaderView!
	/// </summary>
	public partial class Header : Siemens.Automation.UI.Controls.UserControl
	{
		public Header()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit dispose, not during
			// finalization.
			if (disposing)
			{
				// The designer may leave components unassigned, so it can be null here.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
