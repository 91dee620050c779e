/*
 * Shows three labelled, validated text boxes for pulse, break and motor actuating times.
 */
namespace Siemens.Welrator.Tech.PIDClassic.FB.TContS.Configuration
{
    public partial class ManipulatedValue : Siemens.Automation.UI.Controls.UserControl
    {
        public ManipulatedValue()
        {
            // Creates and lays out the child controls; without this call the control stays empty.
            InitializeComponent();
        }
    }
}
