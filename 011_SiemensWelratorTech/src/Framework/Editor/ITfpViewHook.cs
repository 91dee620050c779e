namespace Siemens.Welrator.Tech.Framework.Editor
{
  /// <summary>
  /// A domain class that wants to hear when its views are shown and closed.
  /// </summary>
  public interface ITfpViewHook
  {
  }
}
