using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// A property that may hold one value per derivation (configured, walked through, online). The
  /// stand-in host has no controller, so every derivation holds the one configured value.
  /// </summary>
  public abstract class MultiValueBase : MultiValueProperty
  {
    protected MultiValueBase(string propertyName, string baseName, DomainClass owner, System.Type valueType)
      : base(propertyName, baseName, owner, valueType)
    {
    }

    /// <summary>The property holding the value of that derivation.</summary>
    public ITfpProperty GetSingleValueProperty(Derivation derivation)
    {
      return this;
    }
  }
}
