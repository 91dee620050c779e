// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Theming
{
    public class ThemeManager
    {
        public static ThemeManager Instance { get; } = new ThemeManager();

        public Theme DefaultTheme { get; } = new Theme();

        private readonly Theme m_Theme = new Theme();

        public Theme GetTheme() => m_Theme;
    }
}
