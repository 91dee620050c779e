namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// The change of a source property that a dependency reacts to, and the part of the target it
  /// refreshes (another spelling of the reasons of a dependency, by event rather than by part).
  /// </summary>
  public enum Change
  {
    OnValueChange,
    OnValue,
    OnErrorChange,
    Error,
    Goal,
    OneSidedLoad,
    BrowseOffline,
    Browsable,
    ReloadResult
  }
}
