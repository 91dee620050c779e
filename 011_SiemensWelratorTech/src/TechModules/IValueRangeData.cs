#region Using directives

using System;

#endregion

namespace Siemens.Welrator.Tech.TechModules
{
  /// <summary>
  /// Interface for the UI to get the displayed value range.
  /// It is used in the formulas.
  /// </summary>
  public interface IValueRangeData
  {
    /// <summary>
    /// Gets the value of MinValue
    /// </summary>
    System.IComparable MinValue
    {
      // Compared by IComparable; both bounds should hold the same comparable type.
      get;
    }

    /// <summary>
    /// Gets the value of MaxValue
    /// </summary>
    System.IComparable MaxValue
    {
      get;
    }

    /// <summary>
    /// Gets the value of MinExclusive
    /// </summary>
    bool MinExclusive
    {
      // When true the bound value itself is excluded from the range.
      get;
    }

    /// <summary>
    /// Gets the value of MaxExclusive
    /// </summary>
    bool MaxExclusive
    {
      get;
    }
  }
}
