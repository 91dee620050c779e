/*
 * Two time units, the second and the millisecond, shown by their symbols "s" and "ms".
 */
namespace Siemens.Welrator.Tech.Framework.Unit
{
  /// <summary>Units of time.</summary>
  public static class Time
  {
    public static readonly PhysicalUnit Second = new PhysicalUnit("Second", "s");

    public static readonly PhysicalUnit Millisecond = new PhysicalUnit("Millisecond", "ms");
  }
}
