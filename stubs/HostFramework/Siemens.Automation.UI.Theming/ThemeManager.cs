// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.UI.Theming
{
    public class ThemeManager
    {
        public static ThemeManager Instance { get; } = new ThemeManager();

        public Theme DefaultTheme { get; } = new Theme();
    }
}
