// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.UI.Theming
{
    public class Theme
    {
        public ThemeFont Font { get; } = new ThemeFont();
    }
}
