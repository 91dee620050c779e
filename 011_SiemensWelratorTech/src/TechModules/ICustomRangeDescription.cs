#region Using directives

#endregion

namespace Siemens.Welrator.Tech.TechModules
{
  /// <summary>
  /// Interface to support more complex description on a range
  /// Example: Min>Value[1]>Value[2]>Value[3]>...>Value[n]>Max
  /// </summary>
  internal interface ICustomRangeDescription
  {
    /// <summary>
    /// Method signature to get the description e.g "[35 | 50 | 70 | 100 | 200]"
    /// </summary>
    string GetRangeDescription(IValueRangeData valueRange);
  }
}
