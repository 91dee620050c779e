using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property.Factories
{
  /// <summary>
  /// Makes public properties on request, by name (<see cref="DomainClass.GetPublicProperty(string)"/>).
  /// </summary>
  public interface IPropertyFactory
  {
    /// <summary>
    /// The property of the name; null when the factory does not know the name.
    /// </summary>
    ITfpProperty CreateProperty(string name);
  }

  /// <summary>
  /// The labels of a technology object: "DBName", the name of its data block (the object).
  /// </summary>
  public class LabelPropertyFactory : IPropertyFactory
  {
    private readonly DomainClass m_Owner;

    public LabelPropertyFactory(DomainClass owner)
    {
      m_Owner = owner ?? throw new ArgumentNullException(nameof(owner));
    }

    public ITfpProperty CreateProperty(string name)
    {
      if (name != "DBName")
      {
        return null;
      }
      var dbName = new VolatileProperty<string>(name, m_Owner, ObjectName(m_Owner.CoreObject));
      return dbName;
    }

    private static string ObjectName(ICoreObject coreObject)
    {
      return coreObject?.Name ?? string.Empty;
    }
  }

  /// <summary>
  /// The modes of the editor: "IsMonitoring" (online values shown) and "IsOffline", its opposite,
  /// which follows it.
  /// </summary>
  public class ModePropertyFactory : IPropertyFactory
  {
    private readonly DomainClass m_Owner;

    public ModePropertyFactory(DomainClass owner)
    {
      m_Owner = owner ?? throw new ArgumentNullException(nameof(owner));
    }

    public ITfpProperty CreateProperty(string name)
    {
      switch (name)
      {
        case "IsMonitoring":
          return m_Owner.IsMonitoring;
        case "IsOffline":
          var offline = new VolatileProperty<bool>(name, m_Owner, !m_Owner.IsMonitoring.Value);
          offline.CreateCalcDepTo(m_Owner.IsMonitoring).AddReason(TFPPs.Value, TFPPs.Value);
          offline.ValueCalculator = () => !m_Owner.IsMonitoring.Value;
          return offline;
        default:
          return null;
      }
    }
  }
}
