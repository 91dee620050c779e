using System;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property.Factories
{
  /// <summary>
  /// The label of a property, asked for as "name?Label" or "name?PlainLabel" (after any mode, as in
  /// "name?Configuration?PlainLabel"): a read-only text, the property's display name.
  /// </summary>
  public class LabelPropertyFactory : IPropertyFactory
  {
    private static readonly string[] s_Suffixes = { "?PlainLabel", "?Label" };
    private readonly DomainClass m_Owner;

    public LabelPropertyFactory(DomainClass owner)
    {
      m_Owner = owner ?? throw new ArgumentNullException(nameof(owner));
    }

    public ITfpProperty Find(string name)
    {
      foreach (string suffix in s_Suffixes)
      {
        if (name != null && name.EndsWith(suffix, StringComparison.Ordinal))
        {
          ITfpProperty labelled = m_Owner.ResolveProperty(name.Substring(0, name.Length - suffix.Length));
          return labelled == null ? null : new ToConstantProperty<string>(name, labelled.DisplayName?.ToString() ?? labelled.Name);
        }
      }
      return null;
    }
  }
}
