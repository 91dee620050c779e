namespace Siemens.Welrator.Tech.Framework.Unit
{
  /// <summary>Units of a ratio.</summary>
  public static class Percentage
  {
    public static readonly PhysicalUnit Percent = new PhysicalUnit("Percent", "%");
  }
}
