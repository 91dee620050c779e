namespace Siemens.Welrator.Tech.Framework.Domain
{
  /// <summary>
  /// Supplies properties a domain class does not publish itself, created on first request by
  /// name; null when the provider does not know the name.
  /// </summary>
  public interface IPropertyProvider
  {
    Property.ITfpProperty CreateProperty(string name, DomainClass owner);
  }
}
