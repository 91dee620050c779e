using System;
using System.Globalization;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// A limit of a property's value: the value of another property, the limit itself included or
  /// excluded.
  /// </summary>
  public class Limit
  {
    public Limit(ITfpProperty property, bool exclusive)
    {
      Property = property;
      Exclusive = exclusive;
    }

    public ITfpProperty Property { get; }

    public bool Exclusive { get; }

    /// <summary>The limit's value; null while the limiting property has no numeric value.</summary>
    public double? Value => Property != null && Property.HasValue && Property.Value is IConvertible && !(Property.Value is string)
      ? Convert.ToDouble(Property.Value, CultureInfo.InvariantCulture)
      : (double?)null;

    /// <summary>True when the value lies below this lower limit.</summary>
    public bool IsExceededFromAbove(double value)
    {
      double? limit = Value;
      return limit.HasValue && (Exclusive ? value <= limit.Value : value < limit.Value);
    }

    /// <summary>True when the value lies above this upper limit.</summary>
    public bool IsExceededFromBelow(double value)
    {
      double? limit = Value;
      return limit.HasValue && (Exclusive ? value >= limit.Value : value > limit.Value);
    }
  }
}
