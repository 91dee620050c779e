// Part of the stand-in for the host framework.
using System.Drawing;

namespace Siemens.TechTrace.Editor.Interfaces.Presentation
{
    /// <summary>One signal of a trace and how it is drawn.</summary>
    public interface ISignal
    {
        int SignalId { get; }

        string Label { get; set; }

        Color DisplayColor { get; set; }

        double MinVisibleY { get; set; }

        double MaxVisibleY { get; set; }
    }
}
