// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Theming
{
    /// <summary>The theme of the application: the stand-in has one, with the system's fonts and colours.</summary>
    public class ThemeManager
    {
        public static dynamic Instance { get; set; } = new ThemeManager();

        public Theme DefaultTheme { get; } = new Theme();

        public Theme GetTheme() => DefaultTheme;
    }
}
