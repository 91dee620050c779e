using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContS.Configuration 
{ 
    public partial class Controller : UserControl
    {

		/// <summary>
		/// InitializeComponent must run first; every control field is null until then.
		/// </summary>
		public Controller()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}
    }
}
