// Part of the stand-in for the host framework.
using System.Drawing;

namespace Siemens.Automation.UI.Theming
{
    public class ThemeBrush
    {
        public Brush GridCellOnlineReadonly => Brushes.LightYellow;

        public Brush Font => SystemBrushes.ControlText;
    }
}
