using System.Text;
using Siemens.TechTrace.Editor.Interfaces.Presentation;

namespace Siemens.Welrator.Tech.Framework.Trace
{
  /// <summary>
  /// The trace of a technology object's commissioning view: the signals to record (given as a
  /// signal XML) and the presenter that shows them.
  /// </summary>
  public interface ITracing
  {
    /// <summary>The presenter of the recorded signals; null until the trace is initialized.</summary>
    ITracePresenter TracePresenter { get; }

    /// <summary>Sets up the recording of the signals the XML names.</summary>
    void InitializeTrace(StringBuilder signalXml, bool keepRecordedValues);

    /// <summary>Sets up the presenter with the signals the XML names.</summary>
    void InitializeTracePresenterLogic(StringBuilder signalXml);
  }
}
