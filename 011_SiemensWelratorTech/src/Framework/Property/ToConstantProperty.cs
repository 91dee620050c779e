using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// A fixed value published under a name (for example "C 0.0"), so that other properties can
  /// use it as a limit or an operand.
  /// </summary>
  public class ToConstantProperty<T> : TfpProperty<T>
  {
    public ToConstantProperty(string name, DomainClass owner, T value, TypeClass typeClass)
      : base(name, name, owner)
    {
      TypeClass = typeClass;
      StoreValue(value);
      ReadOnlyCalculator = () => true;
    }

    public TypeClass TypeClass { get; }

    public ToConstantProperty(string name, DomainClass owner, T value)
      : base(name, name, owner)
    {
      StoreValue(value);
      ReadOnlyCalculator = () => true;
    }
  }
}
