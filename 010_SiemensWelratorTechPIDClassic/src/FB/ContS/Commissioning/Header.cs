/*
 * User control that holds a cycle-time label, a cycle-time combo box, and Start and Stop trace
 * buttons.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.PIDClassic.FB.ContS.Commissioning
{
    public partial class Header : Siemens.Automation.UI.Controls.UserControl
    {
        public Header()
        {
            // Creates and lays out the child controls.
            InitializeComponent();
        }
    }
}
