using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// Makes parts of a target property follow changes of a source property: each reason names the
  /// changed parts of the source and the parts of the target they bring up to date. A change is not
  /// carried back into a property it came from, nor along a path that passes an excluded property.
  /// </summary>
  public class CalcDependency
  {
    private readonly List<Tuple<TFPPs, TFPPs>> m_Reasons = new List<Tuple<TFPPs, TFPPs>>();
    private readonly List<ITfpProperty> m_PathExcludes = new List<ITfpProperty>();
    private readonly ITfpProperty m_Target;

    [ThreadStatic]
    private static List<ITfpProperty> s_Path;

    /// <summary>
    /// The properties whose change is being carried on, the first one first.
    /// </summary>
    internal static List<ITfpProperty> Path => s_Path ?? (s_Path = new List<ITfpProperty>());

    public CalcDependency(ITfpProperty source, ITfpProperty target)
    {
      Source = source ?? throw new ArgumentNullException(nameof(source));
      m_Target = target ?? throw new ArgumentNullException(nameof(target));
      source.Changed += OnSourceChanged;
    }

    public ITfpProperty Source { get; }

    public CalcDependency AddReason(TFPPs sourceParts, TFPPs targetParts)
    {
      m_Reasons.Add(Tuple.Create(sourceParts, targetParts));
      return this;
    }

    /// <summary>
    /// A change that came by way of the given property is not carried on.
    /// </summary>
    public CalcDependency AddPathExclude(ITfpProperty property)
    {
      m_PathExcludes.Add(property);
      return this;
    }

    private void OnSourceChanged(object sender, TfpPropertyChangedEventArgs e)
    {
      if (Path.Contains(m_Target) || m_PathExcludes.Any(Path.Contains))
      {
        return;
      }
      TFPPs parts = m_Reasons.Where(r => (r.Item1 & e.Parts) != 0).Aggregate(TFPPs.None, (all, r) => all | r.Item2);
      if (parts == TFPPs.None)
      {
        return;
      }
      (m_Target as ICalculatedProperty)?.Recalculate(parts);
    }
  }

  /// <summary>
  /// A property whose parts can be brought up to date after a property it depends on changed.
  /// </summary>
  public interface ICalculatedProperty
  {
    void Recalculate(TFPPs parts);

    /// <summary>
    /// Sets the value from the calculator when the property holds none yet.
    /// </summary>
    void Initialize();

    bool Enable { get; }

    RolloutInfo ErrorInfo { get; }
  }
}
