namespace Siemens.Welrator.Tech.TmBase.Editor
{
  /// <summary>
  /// Interface to provide collection extension version support.
  /// </summary>
  internal interface IVersionSupport
  {
    /// <summary>
    /// Migrate the instances to the given version.
    /// </summary>
    void SwitchToVersion(int majorVersion);
  }
}
