using System;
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
    public const string StartValueSuffix = "?StartValue";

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
      if (name.EndsWith(StartValueSuffix))
      {
        // The start value of a data member, typed like the configuration property of that
        // member, else by its text (a number with a point is a real, else an integer).
        string dataName = name.Substring(0, name.Length - StartValueSuffix.Length);
        ITfpProperty configured = owner.GetPublicProperty(dataName + ToConfigurationProperty<object>.AspectSuffix);
        object data = GetDataValue(dataName);
        if (data == null && configured == null)
        {
          return null;
        }
        Type type = configured != null ? configured.ValueType : TypeOfText(data as string);
        return new StartValueProperty(name, dataName, owner, type);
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

    private static Type TypeOfText(string text)
    {
      if (text == null)
      {
        return typeof(string);
      }
      if (bool.TryParse(text, out bool flag))
      {
        return typeof(bool);
      }
      if (int.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int number))
      {
        return typeof(int);
      }
      if (float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float real))
      {
        return typeof(float);
      }
      return typeof(string);
    }

    /// <summary>The start value of a data member, read from and written to the data.</summary>
    private class StartValueProperty : TfpProperty
    {
      private readonly string m_DataName;

      public StartValueProperty(string name, string dataName, DomainClass owner, Type type)
        : base(name, dataName, owner, type)
      {
        m_DataName = dataName;
      }

      protected override object ReadStoredValue()
      {
        return ConvertValue(Owner.GetDataValue(m_DataName), ValueType);
      }

      protected override bool HasStoredValue()
      {
        return Owner.GetDataValue(m_DataName) != null;
      }

      protected override bool WriteStoredValue(object value)
      {
        Owner.SetDataValue(m_DataName, value);
        return true;
      }
    }

    /// <summary>The start value of a data member; null when there is none.</summary>
    public object GetValue(string memberName)
    {
      return GetDataValue(memberName);
    }

    public void SetValue(string memberName, object value)
    {
      SetDataValue(memberName, value);
    }
  }
}
