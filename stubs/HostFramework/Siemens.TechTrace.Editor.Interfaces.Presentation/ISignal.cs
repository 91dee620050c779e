// Part of the stand-in for the host framework.
using System.Drawing;

namespace Siemens.TechTrace.Editor.Interfaces.Presentation
{
    /// <summary>One traced signal as the trace shows it.</summary>
    public interface ISignal
    {
        int SignalId { get; }
        string Name { get; }
        Color DisplayColor { get; set; }
        double MinVisibleY { get; set; }
        double MaxVisibleY { get; set; }

        string Label { get; set; }
    }
}
