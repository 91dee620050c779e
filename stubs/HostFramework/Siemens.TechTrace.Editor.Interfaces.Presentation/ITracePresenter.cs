// Part of the stand-in for the host framework.
namespace Siemens.TechTrace.Editor.Interfaces.Presentation
{
    /// <summary>The presentation of a trace: the signals it shows.</summary>
    public interface ITracePresenter
    {
        ISignalContainer CurrentSignalContainer { get; }
    }
}
