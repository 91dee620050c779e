namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// Returned by a value calculator that leaves the property's value as it is.
  /// </summary>
  public sealed class KeepCurrentValue
  {
  }
}
