namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// The side of a property a property adapter shows.
  /// </summary>
  public enum TfpPropertyAspect
  {
    Value,
    Design,
    Public
  }
}
