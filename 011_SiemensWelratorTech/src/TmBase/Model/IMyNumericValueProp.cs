using System;
using System.Linq.Expressions;

namespace Siemens.Welrator.Tech.TmBase.Model
{
  /// <summary>
  /// Extension of IMyProp for numeric properties: the limits of the value range, each an
  /// expression that may depend on other properties; null means no limit on that side.
  /// </summary>
  internal interface IMyNumericValueProp : IMyProp
  {
    /// <summary>
    /// The lower limit of the value.
    /// </summary>
    Expression<Func<IComparable>> MinValue { get; set; }

    /// <summary>
    /// The upper limit of the value.
    /// </summary>
    Expression<Func<IComparable>> MaxValue { get; set; }
  }
}
