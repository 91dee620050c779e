using System;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property.Factories
{
  /// <summary>
  /// A property in an editor mode, asked for as "name?Configuration" (or ?Commissioning,
  /// ?Diagnostics, ?Offline, ?Online): the configuration modes show the stored property itself.
  /// </summary>
  public class ModePropertyFactory : IPropertyFactory
  {
    private static readonly string[] s_Modes = { "Configuration", "Commissioning", "Diagnostics", "Offline", "Online" };
    private readonly DomainClass m_Owner;

    public ModePropertyFactory(DomainClass owner)
    {
      m_Owner = owner ?? throw new ArgumentNullException(nameof(owner));
    }

    public ITfpProperty Find(string name)
    {
      int separator = name?.LastIndexOf('?') ?? -1;
      if (separator <= 0 || Array.IndexOf(s_Modes, name.Substring(separator + 1)) < 0)
      {
        return null;
      }
      return m_Owner.ResolveProperty(name.Substring(0, separator));
    }
  }
}
