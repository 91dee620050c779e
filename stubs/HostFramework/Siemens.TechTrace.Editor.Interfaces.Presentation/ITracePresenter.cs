// Part of the stand-in for the host framework.
namespace Siemens.TechTrace.Editor.Interfaces.Presentation
{
    /// <summary>Shows a trace: the signals of the current recording.</summary>
    public interface ITracePresenter
    {
        ISignalContainer CurrentSignalContainer { get; }
    }
}
