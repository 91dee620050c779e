namespace Siemens.Welrator.Tech.Framework.Unit
{
  /// <summary>
  /// The physical unit a property's value is shown in: its symbol and the factor from the unit to
  /// the base unit of its quantity.
  /// </summary>
  public class PhysicalUnit
  {
    public PhysicalUnit(string symbol, double factorToBase = 1.0)
    {
      Symbol = symbol;
      FactorToBase = factorToBase;
    }

    public string Symbol { get; }

    public double FactorToBase { get; }

    public override string ToString() => Symbol;
  }

  /// <summary>
  /// Units of time.
  /// </summary>
  public static class Time
  {
    public static readonly PhysicalUnit Second = new PhysicalUnit("s");
  }

  /// <summary>
  /// Units of a share.
  /// </summary>
  public static class Percentage
  {
    public static readonly PhysicalUnit Percent = new PhysicalUnit("%", 0.01);
  }
}
