// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public enum GraphicsContainerResizeModes
    {
        None,
        Normal,
        NoResize,
        Square,
        Zoom,
        CornersRelativeToControlSize,
        Both,
        Disabled,
        FitInside,
        Fixed,
        KeepAspectRatioAndPosition,
        Resizeable,
        AutoSize,
        DisproportionateResize,
        Stretch,
        SizeToFit
    }
}
