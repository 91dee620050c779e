// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Theming
{
    public class Theme
    {
        public dynamic Font { get; set; }
    }
}
