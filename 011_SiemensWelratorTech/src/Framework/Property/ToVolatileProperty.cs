using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// A volatile property (screen state, not written to the object's data) that carries the
  /// controller data type its value is entered in, like a configuration property.
  /// </summary>
  public class ToVolatileProperty<T> : VolatileProperty<T>
  {
    public ToVolatileProperty(string propertyName, DomainClass owner, TypeClass typeClass)
      : base(propertyName, owner)
    {
      TypeClass = typeClass;
    }

    public TypeClass TypeClass { get; }
  }
}
