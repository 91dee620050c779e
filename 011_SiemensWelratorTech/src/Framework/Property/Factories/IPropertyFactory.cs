namespace Siemens.Welrator.Tech.Framework.Property.Factories
{
  /// <summary>
  /// Gives a domain class further properties by name, derived from its public ones (their labels,
  /// their values in an editor mode).
  /// </summary>
  public interface IPropertyFactory
  {
    /// <summary>
    /// The property of the name; null when the factory makes none of that name.
    /// </summary>
    ITfpProperty Find(string name);
  }
}
