/*
 * Models a property whose value is picked from a list of options. Each option's optional condition
 * expression is added to the property's dependency expressions as a value-range change.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.Framework;

namespace Siemens.Welrator.Tech.TmBase.Model
{
  /// <summary>
  ///   Property with multiple options.
  /// </summary>
  internal class MyEnumProp<T> : MyProp<T>, IMyEnumProp
  {
    public MyEnumProp(ITfProperty tfProperty, ITfPropertyContainer context)
      : base(tfProperty, context) {
    }

    /// <summary>
    /// Copies this property through Clone and binds the copy to newBase instead of the original
    /// TfProperty.
    /// </summary>
    public MyEnumProp<T> DeepClone(ITfProperty newBase) {
      MyEnumProp<T> clone = Clone<MyEnumProp<T>>();
      clone.TfProperty = newBase;
      Options = Options.Select(o => new Option(o.Value, o.TextID, o.Condition))
                       .ToArray();
      return clone;
    }

    #region IMyEnumProp Members
    public IEnumerable<Option> Options { get; set; }
    #endregion

    /// <summary>
    /// OfType drops options that have no condition, and the first Distinct merges conditions shared
    /// by several options. The final Distinct removes only pairs equal in both expression and
    /// change type, so ToDictionary throws if the base map already holds a condition with another
    /// change type.
    /// </summary>
    protected override Dictionary<LambdaExpression, ChangeType> GetExpressionsToDetectDependancies() {
      var depsForList =
        base.GetExpressionsToDetectDependancies()
            .Concat(Options.Select(o => o.Condition)
                     .OfType<LambdaExpression>()
                     .Distinct()
                     .ToDictionary(e => e, e => ChangeType.ValueRange));
      return depsForList.Distinct()
                        .ToDictionary(x => x.Key, x => x.Value);
    }
  }
}
