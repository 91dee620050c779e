// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Theming
{
    public class ThemeManager
    {
        public static dynamic Instance { get; set; }
    }
}
