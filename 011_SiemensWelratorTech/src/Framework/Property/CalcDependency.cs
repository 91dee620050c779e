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
  }
}
