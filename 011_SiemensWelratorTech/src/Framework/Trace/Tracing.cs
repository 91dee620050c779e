/*
 * Records the current values of a named list of domain class properties and presents the signals
 * that a signal XML names. The nested Recording holds the on/off flag and the sample rows. Sample
 * adds a row only while recording is on, and StartRecording takes one sample at once; the cycle
 * time is only stored, and further rows come only from calls to Sample. TracePresenter stays null
 * until InitializeTrace or InitializeTracePresenterLogic has run, and only InitializeTrace can
 * clear the samples.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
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
  /// The trace of a technology object: records the online values of the traced properties of its
  /// domain class, one sample per recording cycle, and presents them as signals.
  /// </summary>
  public class Tracing : ITracing, IServiceProvider, IDisposable
  {
    private readonly DomainClass m_DomainClass;
    /// <summary>
    /// The column order of every sample row.
    /// </summary>
    private readonly string[] m_TracedProperties;
    private readonly Recording m_Recording;
    private Presenter m_Presenter;

    public Tracing(IWorkingContext workingContext, ICoreObject coreObject, DomainClass domainClass, string[] tracedProperties)
    {
      WorkingContext = workingContext;
      CoreObject = coreObject;
      m_DomainClass = domainClass;
      // Null names give empty rows.
      m_TracedProperties = tracedProperties ?? new string[0];
      m_Recording = new Recording(this);
    }

    public IWorkingContext WorkingContext { get; }

    public ICoreObject CoreObject { get; }

    public ITracePresenter TracePresenter => m_Presenter;

    public void InitializeTrace(StringBuilder signalXml, bool keepRecordedValues)
    {
      // Replaces any earlier presenter.
      m_Presenter = new Presenter(ReadSignals(signalXml));
      if (!keepRecordedValues)
      {
        // Keeping the values lets a new signal set be shown over the rows already recorded.
        m_Recording.Reset();
      }
    }

    public void InitializeTracePresenterLogic(StringBuilder signalXml)
    {
      m_Presenter = new Presenter(ReadSignals(signalXml));
    }

    /// <summary>The samples recorded so far: one value per traced property and sample.</summary>
    public IList<object[]> Samples => m_Recording.Samples;

    /// <summary>Takes one sample of the traced properties, as the recording cycle does.</summary>
    public void Sample()
    {
      if (m_Recording.IsRecording())
      {
        // One row per call, one entry per traced name in the same order; a name the domain class
        // lacks, or a null domain class, gives null in that column. With names {"A","B"} and B
        // missing, the row is [value of A, null].
        m_Recording.Samples.Add(m_TracedProperties.Select(name => m_DomainClass?.GetPublicProperty(name)?.Value).ToArray());
      }
    }

    public object GetService(Type serviceType)
    {
      if (serviceType == typeof(ITraceRecording))
      {
        return m_Recording;
      }
      if (serviceType == typeof(ITracePresenter))
      {
        return m_Presenter;
      }
      // Any other type is answered with this object when it implements that type (ITracing,
      // IDisposable), else with null.
      return serviceType.IsInstanceOfType(this) ? this : null;
    }

    public void Dispose()
    {
      // Stops recording but keeps the recorded rows.
      m_Recording.StopRecording();
      m_Presenter = null;
    }

    private static List<ISignal> ReadSignals(StringBuilder signalXml)
    {
      var signals = new List<ISignal>();
      // No XML gives a presenter without signals.
      if (signalXml == null)
      {
        return signals;
      }
      XDocument document = XDocument.Parse(signalXml.ToString());
      // Only direct children of the root count, matched by local name so a namespace does not
      // matter. A missing signalId makes the int conversion throw; a missing Name element gives a
      // signal with a null name.
      foreach (XElement element in document.Root.Elements().Where(e => e.Name.LocalName == "ConfigurationSignal"))
      {
        signals.Add(new Signal((int)element.Attribute("signalId"), (string)element.Elements().FirstOrDefault(e => e.Name.LocalName == "Name")));
      }
      return signals;
    }

    private class Recording : ITraceRecording, IDisposable
    {
      private readonly Tracing m_Owner;
      private bool m_IsRecording;

      public Recording(Tracing owner)
      {
        m_Owner = owner;
      }

      public List<object[]> Samples { get; } = new List<object[]>();

      public double CycleTimeInMilliseconds { get; private set; }

      public bool IsRecording() => m_IsRecording;

      public void StartRecording(double cycleTimeInMilliseconds)
      {
        CycleTimeInMilliseconds = cycleTimeInMilliseconds;
        m_IsRecording = true;
        // The immediate sample means that a started recording holds at least one row.
        m_Owner.Sample();
      }

      public void StopRecording()
      {
        m_IsRecording = false;
      }

      public void Reset()
      {
        // Clears the rows without changing whether recording is on.
        Samples.Clear();
      }

      public void Dispose()
      {
        StopRecording();
      }
    }

    private class Presenter : ITracePresenter, ISignalContainer
    {
      public Presenter(IList<ISignal> signals)
      {
        Signals = signals;
      }

      /// <summary>
      /// The presenter is its own signal container.
      /// </summary>
      public ISignalContainer CurrentSignalContainer => this;

      public IList<ISignal> Signals { get; }
    }

    private class Signal : ISignal
    {
      public Signal(int signalId, string name)
      {
        SignalId = signalId;
        Name = name;
      }

      public int SignalId { get; }

      public string Name { get; }

      public string Label { get; set; }

      public Color DisplayColor { get; set; }

      public double MinVisibleY { get; set; }

      public double MaxVisibleY { get; set; }
    }
  }
}
