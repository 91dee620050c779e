using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// A property of the editor's environment (for example whether a view is open), set by the
  /// views rather than by the user; kept in memory only.
  /// </summary>
  public class EnvironmentalProperty<T> : VolatileProperty<T>
  {
    public EnvironmentalProperty(string propertyName, DomainClass owner, T initialValue)
      : base(propertyName, owner, initialValue)
    {
    }
  }
}
