using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// A property whose value may be missing (not yet written, or not held in the current mode); the
  /// base of the properties that hold one value per derivation.
  /// </summary>
  public abstract class MultiValueProperty : TfpProperty
  {
    protected MultiValueProperty(string propertyName, string baseName, DomainClass owner, System.Type valueType)
      : base(propertyName, baseName, owner, valueType)
    {
    }
  }
}
