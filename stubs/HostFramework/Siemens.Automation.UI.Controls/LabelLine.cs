// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public enum LabelLine
    {
        Off = 0,
        Zero = 0,
        ZeroLine = 0,
        One = 1,
        Line = 1,
        SingleLine = 1,
        Singleline = 1,
        Two = 2,
        TwoLine = 2,
        TwoLines = 2,
        DoubleLine = 2,
        MultiLine = 3,
        Multiline = 3,
        Tag = 4,
        CenteringSingleLine = 5,
        FullSingleLine = 6,
        DiagonalSolidLine = 7,
        Double = 2,
        Auto,
        Line0,
        Line2,
        OneLine,
        Overline,
        Underline,
        Bottom,
        BottomCenter,
        Common,
        LastTerm,
        LineTop,
        Line_2,
        Single,
        TopLine
    }
}
