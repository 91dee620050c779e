// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    /// <summary>The width of each border of a control, in pixels.</summary>
    public struct BorderWidth
    {
        public BorderWidth(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; }
        public int Top { get; }
        public int Right { get; }
        public int Bottom { get; }
    }
}
