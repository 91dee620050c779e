// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public class StyleInfo
    {
        public int FolderOpenedIconIndex { get; set; }
        public int DisabledFolderOpenedIconIndex { get; set; }
        public int FolderClosedIconIndex { get; set; }
        public int DisabledFolderClosedIconIndex { get; set; }
        public int ExtraIconIndex { get; set; }
        public int DisabledExtraIconIndex { get; set; }
        public int FirstOverlayIconIndex { get; set; }
        public int DisabledFirstOverlayIconIndex { get; set; }
        public int SecondOverlayIconIndex { get; set; }
        public int DisabledSecondOverlayIconIndex { get; set; }
        public int StatusIconIndex { get; set; }
        public int DisabledStatusIconIndex { get; set; }
        public dynamic Font { get; set; }
        public dynamic BackColor { get; set; }
        public dynamic FontColor { get; set; }
    }
}
