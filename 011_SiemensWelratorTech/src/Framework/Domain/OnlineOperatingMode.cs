namespace Siemens.Welrator.Tech.Framework.Domain
{
  /// <summary>
  /// The operating mode of the CPU as read online.
  /// </summary>
  public enum OnlineOperatingMode
  {
    Unknown,
    Stop,
    Startup,
    Run,
    Hold,
    Transitioning,
    Defective
  }
}
