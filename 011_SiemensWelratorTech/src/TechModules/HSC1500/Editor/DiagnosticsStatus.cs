/*
 * Shows a two-section diagnostics panel, built entirely by the designer-generated layout when
 * constructed.
 */
namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
    public partial class DiagnosticsStatus : Siemens.Automation.UI.Controls.UserControl
    {
        public DiagnosticsStatus()
        {
            InitializeComponent();
        }
    }
}
