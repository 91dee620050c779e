namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor.Configuration
{
    /// <summary>
    /// Configuration page for an SSI absolute encoder.
    /// </summary>
    public partial class SSIAbsoluteEncoder : Siemens.Automation.UI.Controls.UserControl
    {
        /// <summary>
        /// Builds the page entirely from the designer; all fields and the frame diagram defaults
        /// come from InitializeComponent.
        /// </summary>
        public SSIAbsoluteEncoder()
        {
            InitializeComponent();
        }
    }
}
