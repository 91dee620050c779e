using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.Framework.Domain;
using Siemens.Welrator.Tech.Framework.Property;

namespace Siemens.Welrator.Tech.Framework.SPL
{
  /// <summary>
  /// Gives a domain class the data of its technology object: the start values of the data
  /// members (kept as the core object's attributes), the object's name as "DBName", and the
  /// online view "member?Online" of a member.
  /// </summary>
  public class SplModelPropertyProvider : IPropertyProvider, IDataProvider
  {
    public const string DbNameProperty = "DBName";
    public const string OnlineSuffix = "?Online";

    public SplModelPropertyProvider(ICoreObject coreObject)
    {
      CoreObject = coreObject;
    }

    public ICoreObject CoreObject { get; }

    public object GetDataValue(string dataName)
    {
      return (CoreObject as CoreObject)?.GetAttribute(dataName);
    }

    public void SetDataValue(string dataName, object value)
    {
      (CoreObject as CoreObject)?.SetAttribute(dataName, value);
    }

    public ITfpProperty CreateProperty(string name, DomainClass owner)
    {
      if (name == DbNameProperty)
      {
        var dbName = new VolatileProperty<string>(DbNameProperty, owner, CoreObject?.Name);
        dbName.ReadOnlyCalculator = () => true;
        return dbName;
      }
      if (name.EndsWith(OnlineSuffix))
      {
        // The online value of a member: the configured property's value, or the member's start
        // value; the stand-in host has no controller to read it from.
        string baseName = name.Substring(0, name.Length - OnlineSuffix.Length);
        ITfpProperty configured = owner.GetPublicProperty(baseName) ?? owner.GetPublicProperty(baseName + ToConfigurationProperty<object>.AspectSuffix);
        var online = new VolatileProperty<object>(name, owner);
        string dataName = baseName.Split('?')[0];
        online.ValueCalculator = () => configured != null ? configured.Value : GetDataValue(dataName);
        if (configured != null)
        {
          online.CreateCalcDepTo(configured).AddReason(TFPPs.Value, TFPPs.Value);
        }
        return online;
      }
      return null;
    }
  }
}
