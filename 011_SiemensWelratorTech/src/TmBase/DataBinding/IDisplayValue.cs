namespace Siemens.Welrator.Tech.TmBase.DataBinding
{
  /// <summary>
  /// Interface to support scaling in data binding
  /// </summary>
  internal interface IDisplayValue
  {
    /// <summary>
    /// Already-formatted text for the bound value.
    /// </summary>
    string DisplayValue { get; }
  }
}
