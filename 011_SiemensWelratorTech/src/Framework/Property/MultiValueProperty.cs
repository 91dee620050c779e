namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// A property whose value may be missing (not yet written, or not held in the current mode).
  /// </summary>
  public abstract class MultiValueProperty
  {
    public abstract bool HasValue { get; }
  }
}
