namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// How the target of a dependency reacts: recalculated on every change (PRIMARY) or only
  /// when it is first set up (INIT_ONLY).
  /// </summary>
  public enum RttPropertyRole
  {
    PRIMARY,
    INIT_ONLY
  }
}
