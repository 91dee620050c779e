using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.TechTrace.Editor.Interfaces.Presentation;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Trace
{
  /// <summary>
  /// The trace of a technology object's editor: the signals it records (from a record-signal XML)
  /// and how they are shown.
  /// </summary>
  public interface ITracing
  {
    /// <summary>
    /// The presentation of the signals; null until the trace or its presenter is initialised.
    /// </summary>
    ITracePresenter TracePresenter { get; }

    /// <summary>
    /// Sets up the signals of the XML; with <paramref name="startRecording"/> recording starts
    /// right away.
    /// </summary>
    void InitializeTrace(StringBuilder recordSignalXml, bool startRecording);

    /// <summary>
    /// Sets up only the presentation of the signals of the XML.
    /// </summary>
    void InitializeTracePresenterLogic(StringBuilder recordSignalXml);
  }

  /// <summary>
  /// The recording of a trace (served by the tracing object as a service).
  /// </summary>
  public interface ITraceRecording
  {
    bool IsRecording();

    /// <summary>
    /// Starts recording, one sample every <paramref name="cycleTimeInMSec"/> milliseconds.
    /// </summary>
    void StartRecording(double cycleTimeInMSec);

    void StopRecording();

    /// <summary>
    /// Drops the recorded samples.
    /// </summary>
    void Reset();
  }

  /// <summary>
  /// The trace of one technology object: records the online values of the named properties of its
  /// domain class. A sample is taken on <see cref="TakeSample"/> while recording.
  /// </summary>
  public class Tracing : ITracing, ITraceRecording, IServiceProvider, IDisposable
  {
    private readonly DomainClass m_Owner;
    private readonly string[] m_ValuesForTracing;
    private readonly List<KeyValuePair<DateTime, object[]>> m_Samples = new List<KeyValuePair<DateTime, object[]>>();
    private Presentation m_Presenter;
    private bool m_Recording;

    public Tracing(IWorkingContext workingContext, ICoreObject coreObject, DomainClass owner, string[] valuesForTracing)
    {
      WorkingContext = workingContext;
      CoreObject = coreObject;
      m_Owner = owner;
      m_ValuesForTracing = valuesForTracing ?? new string[0];
    }

    public IWorkingContext WorkingContext { get; }

    public ICoreObject CoreObject { get; }

    /// <summary>
    /// The names of the properties whose values a sample holds.
    /// </summary>
    public IList<string> ValuesForTracing => m_ValuesForTracing;

    public double CycleTimeInMSec { get; private set; }

    /// <summary>
    /// The samples recorded so far: time and one value per traced property.
    /// </summary>
    public IList<KeyValuePair<DateTime, object[]>> Samples => m_Samples;

    public ITracePresenter TracePresenter => m_Presenter;

    public void InitializeTrace(StringBuilder recordSignalXml, bool startRecording)
    {
      InitializeTracePresenterLogic(recordSignalXml);
      if (startRecording)
      {
        StartRecording(CycleTimeInMSec > 0 ? CycleTimeInMSec : 300);
      }
    }

    public void InitializeTracePresenterLogic(StringBuilder recordSignalXml)
    {
      m_Presenter = new Presentation(ParseSignals(recordSignalXml?.ToString()));
    }

    private static List<ISignal> ParseSignals(string xml)
    {
      var signals = new List<ISignal>();
      if (string.IsNullOrWhiteSpace(xml))
      {
        return signals;
      }
      var root = XElement.Parse(xml);
      foreach (var element in root.Elements().Where(e => e.Name.LocalName == "ConfigurationSignal"))
      {
        var id = int.Parse((string)element.Attribute("signalId") ?? "0", CultureInfo.InvariantCulture);
        var name = element.Elements().FirstOrDefault(e => e.Name.LocalName == "Name")?.Value.Trim();
        signals.Add(new Signal(id, name));
      }
      return signals;
    }

    #region ITraceRecording

    public bool IsRecording() => m_Recording;

    public void StartRecording(double cycleTimeInMSec)
    {
      if (cycleTimeInMSec <= 0)
      {
        throw new ArgumentOutOfRangeException(nameof(cycleTimeInMSec), "The cycle time must be positive.");
      }
      CycleTimeInMSec = cycleTimeInMSec;
      m_Recording = true;
    }

    public void StopRecording()
    {
      m_Recording = false;
    }

    public void Reset()
    {
      m_Samples.Clear();
    }

    /// <summary>
    /// Takes one sample of the traced values while recording; false when not recording.
    /// </summary>
    public bool TakeSample()
    {
      if (!m_Recording)
      {
        return false;
      }
      var values = m_ValuesForTracing.Select(name => m_Owner?.GetPublicProperty(name)?.Value).ToArray();
      m_Samples.Add(new KeyValuePair<DateTime, object[]>(DateTime.Now, values));
      return true;
    }

    #endregion

    public object GetService(Type serviceType)
    {
      if (serviceType == typeof(ITraceRecording) || serviceType == typeof(ITracing) || serviceType == typeof(Tracing))
      {
        return this;
      }
      if (serviceType == typeof(ITracePresenter))
      {
        return m_Presenter;
      }
      return null;
    }

    public void Dispose()
    {
      m_Recording = false;
      m_Samples.Clear();
      m_Presenter = null;
    }

    private sealed class Presentation : ITracePresenter, ISignalContainer
    {
      private readonly List<ISignal> m_Signals;

      public Presentation(List<ISignal> signals)
      {
        m_Signals = signals;
      }

      public ISignalContainer CurrentSignalContainer => this;

      public IEnumerable<ISignal> Signals => m_Signals;
    }

    private sealed class Signal : ISignal
    {
      public Signal(int signalId, string label)
      {
        SignalId = signalId;
        Label = label;
      }

      public int SignalId { get; }

      public string Label { get; set; }

      public Color DisplayColor { get; set; }

      public double MinVisibleY { get; set; }

      public double MaxVisibleY { get; set; }
    }
  }
}
