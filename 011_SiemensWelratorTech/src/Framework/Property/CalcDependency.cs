using System;
using System.Collections.Generic;
using System.Linq;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// A dependency of a target property on a source property: which parts of the source it
  /// reacts to, which parts of the target it refreshes, and the conditions under which it holds.
  /// </summary>
  public class CalcDependency
  {
    private readonly List<Func<bool>> m_Conditions = new List<Func<bool>>();

    public CalcDependency(ITfpProperty source, ITfpProperty target, bool recalculates)
    {
      Source = source;
      Target = target;
      Recalculates = recalculates;
    }

    public ITfpProperty Source { get; }

    public ITfpProperty Target { get; }

    /// <summary>False for an order dependency, which only orders the calculation.</summary>
    public bool Recalculates { get; }

    public TFPPs SourceParts { get; private set; }

    public TFPPs TargetParts { get; private set; }

    /// <summary>True when the dependency only applies when it is set up.</summary>
    public bool InitOnly { get; private set; }

    public CalcDependency AddReason(TFPPs sourceParts, TFPPs targetParts)
    {
      SourceParts |= sourceParts;
      TargetParts |= targetParts;
      return this;
    }

    public CalcDependency AddReason(TfpPropertyRole sourceRole, RttPropertyRole targetRole)
    {
      SourceParts |= TFPPs.Value;
      TargetParts |= TFPPs.Value;
      InitOnly = targetRole == RttPropertyRole.INIT_ONLY;
      return this;
    }

    public CalcDependency AddCondition(Func<bool> condition)
    {
      m_Conditions.Add(condition);
      return this;
    }

    /// <summary>True when every condition holds.</summary>
    public bool Holds()
    {
      return m_Conditions.All(c => c());
    }

    /// <summary>Any change of the source recalculates the target.</summary>
    public CalcDependency AddReason(Change sourceChange, Change targetChange)
    {
      SourceParts |= TFPPs.Value;
      TargetParts |= TFPPs.Value;
      return this;
    }

    /// <summary>The properties through which a change does not come back along this dependency.</summary>
    public IList<ITfpProperty> PathExcludes { get; } = new List<ITfpProperty>();

    /// <summary>The triggers on which this dependency is not followed.</summary>
    public IList<ChangeTrigger> TriggerExcludes { get; } = new List<ChangeTrigger>();

    /// <summary>
    /// The dependency is not followed in an update pass that one of these properties started, so
    /// that a change does not bounce back to where it came from.
    /// </summary>
    public CalcDependency AddPathExclude(params ITfpProperty[] properties)
    {
      foreach (ITfpProperty property in properties)
      {
        PathExcludes.Add(property);
      }
      m_Conditions.Add(() => !PathExcludes.Any(p => p != null && p.IsChangeInitiator));
      return this;
    }

    public CalcDependency AddTriggerExclude(ChangeTrigger trigger)
    {
      TriggerExcludes.Add(trigger);
      return this;
    }
  }
}
