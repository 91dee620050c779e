using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// The address of a peripheral value read or written while the object is online; it has a
  /// value only once an address has been set.
  /// </summary>
  public class OnlineAddressProperty<T> : TfpProperty<T>
  {
    public OnlineAddressProperty(string name, DomainClass owner, object dataType)
      : base(name, name, owner)
    {
      DataType = dataType;
    }

    /// <summary>The data type of the addressed value.</summary>
    public object DataType { get; }

    /// <summary>The property whose value is the address; this property follows it.</summary>
    public ITfpProperty SymbolicAddressSource { get; private set; }

    public void SetSymbolicAddressSource(ITfpProperty source)
    {
      SymbolicAddressSource = source;
      ValueCalculator = () => source.HasValue ? source.Value : null;
      CreateCalcDepTo(source).AddReason(TFPPs.Value, TFPPs.Value);
    }
  }
}
