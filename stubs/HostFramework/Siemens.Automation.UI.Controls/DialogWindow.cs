// Part of the stand-in for the host framework.
using Siemens.Automation.UI.Theming;

namespace Siemens.Automation.UI.Controls
{
    public class DialogWindow : System.Windows.Forms.Form
    {

        /// <summary>The theme of the user interface.</summary>
        public Siemens.Automation.UI.Theming.Theme Theme => ThemeManager.Instance.GetTheme();

        public bool ShowCloseButton { get; set; }
    }
}
