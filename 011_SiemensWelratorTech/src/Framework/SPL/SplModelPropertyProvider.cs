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
      return ParseDataValue((CoreObject as CoreObject)?.GetAttribute(dataName));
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
      if (name.EndsWith(InitialSuffix))
      {
        // The initial value of a member: the stand-in host keeps one value per member, so it
        // reads the start value; it cannot be set.
        string dataName = name.Substring(0, name.LastIndexOf('?'));
        var initial = new VolatileProperty<object>(name, owner);
        initial.ValueCalculator = () => GetDataValue(dataName);
        initial.ReadOnlyCalculator = () => true;
        initial.StoreValue(GetDataValue(dataName));
        return initial;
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
        Type type = configured != null ? configured.ValueType : TypeOfData(data);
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

    /// <summary>The type of a start value without a configuration property: as the data reads, an integer as Int32.</summary>
    private static Type TypeOfData(object data)
    {
      if (data == null)
      {
        return typeof(string);
      }
      return data is short ? typeof(int) : data.GetType();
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

    /// <summary>
    /// The member's value; false when the data block has no such member.
    /// </summary>
    public bool TryGetValue(string memberName, out object value)
    {
      try
      {
        value = GetValue(memberName);
        return true;
      }
      catch (System.Exception ex) when (ex is System.ArgumentException || ex is System.Collections.Generic.KeyNotFoundException || ex is System.InvalidOperationException || ex is System.NullReferenceException)
      {
        value = null;
        return false;
      }
    }

    public void SetValue(string memberName, object value)
    {
      SetDataValue(memberName, value);
    }

    public const string InitialSuffix = "?Initial";

    /// <summary>A data value as typed: a text is read as a time ("T#2s", in seconds as a Double), a bool, a Single (with a point) or an integer.</summary>
    public static object ParseDataValue(object value)
    {
      var text = value as string;
      if (text == null)
      {
        return value;
      }
      if (text.StartsWith("T#", System.StringComparison.OrdinalIgnoreCase))
      {
        return ParseTime(text.Substring(2));
      }
      if (bool.TryParse(text, out bool boolean))
      {
        return boolean;
      }
      var invariant = System.Globalization.CultureInfo.InvariantCulture;
      if ((text.Contains(".") || text.Contains("E") || text.Contains("e")) && float.TryParse(text, System.Globalization.NumberStyles.Float, invariant, out float real))
      {
        return real;
      }
      if (short.TryParse(text, System.Globalization.NumberStyles.Integer, invariant, out short integer))
      {
        return integer;
      }
      if (int.TryParse(text, System.Globalization.NumberStyles.Integer, invariant, out int doubleInteger))
      {
        return doubleInteger;
      }
      return text;
    }

    /// <summary>The seconds of a time literal without its "T#" (for example "1m30s" or "2.5s" or "100ms").</summary>
    private static double ParseTime(string text)
    {
      double seconds = 0;
      var parts = System.Text.RegularExpressions.Regex.Matches(text.Replace("_", string.Empty), @"([0-9.]+)(ms|d|h|m|s)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
      foreach (System.Text.RegularExpressions.Match part in parts)
      {
        double value = double.Parse(part.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
        switch (part.Groups[2].Value.ToLowerInvariant())
        {
          case "d": seconds += value * 86400; break;
          case "h": seconds += value * 3600; break;
          case "m": seconds += value * 60; break;
          case "s": seconds += value; break;
          case "ms": seconds += value / 1000; break;
        }
      }
      return seconds;
    }
  }
}
