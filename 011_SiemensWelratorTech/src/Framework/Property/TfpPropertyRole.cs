namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// The role of the source property in a dependency.
  /// </summary>
  public enum TfpPropertyRole
  {
    PRIMARY
  }
}
