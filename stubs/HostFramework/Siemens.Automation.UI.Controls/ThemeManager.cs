// Part of the stand-in for the host framework.
using Siemens.Automation.UI.Theming;

namespace Siemens.Automation.UI.Controls
{
    /// <summary>Hands out the theme of the user interface.</summary>
    public class ThemeManager
    {
        private readonly Theme m_Theme = new Theme();

        public static ThemeManager Instance { get; } = new ThemeManager();

        public Theme GetTheme() => m_Theme;

        public Theme DefaultTheme => m_Theme;
    }
}
