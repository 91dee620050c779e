namespace Siemens.Welrator.Tech.TmBase.Model
{
  /// <summary>
  /// Property container
  /// </summary>
  internal interface ITfPropertyContainer
  {
    /// <summary>
    /// Get the property by name
    /// </summary>
    IMyProp this[string name] { get; }
  }
}
