using Siemens.Automation.UI.Controls;

namespace Siemens.Welrator.Tech.EasyMotionControl.Viewer.Configuration
{
    /// <summary>
    /// User control encoder
    /// </summary>
    public partial class ucEncoder : UserControl
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public ucEncoder()
        {
            // All layout, tags and sizes come from the designer file; the text boxes and combo box
            // are bound only through their Tag keys.
            InitializeComponent();
        }
    }

}
