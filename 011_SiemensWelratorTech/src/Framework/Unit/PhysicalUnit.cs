namespace Siemens.Welrator.Tech.Framework.Unit
{
  /// <summary>A unit a value is shown in, by its symbol (for example "s" or "%").</summary>
  public class PhysicalUnit
  {
    public PhysicalUnit(string name, string symbol)
    {
      Name = name;
      Symbol = symbol;
    }

    public string Name { get; }

    public string Symbol { get; }

    public override string ToString() => Symbol;
  }
}
