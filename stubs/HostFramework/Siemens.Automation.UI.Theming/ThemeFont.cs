// Part of the stand-in for the host framework.
using System.Drawing;

namespace Siemens.Automation.UI.Theming
{
    public class ThemeFont
    {
        public Font Default => SystemFonts.DefaultFont;

        public Font FNT_SmallWestern => new Font(SystemFonts.DefaultFont.FontFamily, 7f);

        public Font Slider => SystemFonts.DefaultFont;

        public Font PVCHeadlineLV1 => new Font(SystemFonts.DefaultFont, FontStyle.Bold);

        public Font PVCHeadlineLV2 => SystemFonts.DefaultFont;

        public Font DialogHeadlineLV1 => new Font(SystemFonts.DefaultFont, FontStyle.Bold);
    }
}
