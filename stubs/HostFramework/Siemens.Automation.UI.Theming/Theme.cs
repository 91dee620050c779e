// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Siemens.Automation.UI.Theming
{
    public class Theme
    {
        public ThemeFont Font { get; } = new ThemeFont();

        public ThemeBrush Brush { get; } = new ThemeBrush();
    }
}
