using Siemens.Automation.UI.Controls;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.FrameApplication;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    /// <summary>
    /// Description of ucOutputInterface.
    /// </summary>
    public partial class ucOutputInterface : Siemens.Automation.UI.Controls.UserControl
    {
        /// <summary>
        /// The child controls exist only after InitializeComponent runs, so any code that touches
        /// them must come after this call.
        /// </summary>
        public ucOutputInterface()
        {
            // The InitializeComponent() call is required for Windows Forms designer support.
            InitializeComponent();
        }
    }
}
