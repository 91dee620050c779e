using Siemens.Welrator.Lang.API.TypeSystem;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// A configuration parameter of the technology object, published as "name?Configuration". Its
  /// value is the start value of a member of the object's data (the data name); a volatile one
  /// keeps its value in memory only.
  /// </summary>
  public class ToConfigurationProperty<T> : TfpProperty<T>
  {
    public const string AspectSuffix = "?Configuration";

    private readonly bool m_Volatile;

    public ToConfigurationProperty(string name, DomainClass owner)
      : this(name, name, owner)
    {
    }

    public ToConfigurationProperty(string name, string dataName, DomainClass owner)
      : this(name, dataName, owner, false)
    {
    }

    private ToConfigurationProperty(string name, string dataName, DomainClass owner, bool isVolatile)
      : base(name + AspectSuffix, name, owner)
    {
      DataName = dataName;
      m_Volatile = isVolatile;
    }

    /// <summary>The member of the object's data the value is kept in.</summary>
    public string DataName { get; }

    public bool IsVolatile => m_Volatile;

    /// <summary>A configuration property kept in memory only (a calculated or screen value).</summary>
    public static ToConfigurationProperty<T> CreateVolatile(string name, DomainClass owner)
    {
      return new ToConfigurationProperty<T>(name, name, owner, true);
    }

    /// <summary>
    /// Marks a value that is none of the enumeration's items as an error, when the item list
    /// judges its values.
    /// </summary>
    public void GetDefaultEnumErrorInfoCalculator()
    {
      ErrorInfoCalculator = () => (EnumerationData as EnumNoDefaultErrorInfoCalculator)?.GetErrorInfo(this);
    }

    protected override object ReadStoredValue()
    {
      return m_Volatile || Owner == null ? null : ConvertValue(Owner.GetDataValue(DataName), ValueType);
    }

    protected override bool HasStoredValue()
    {
      return !m_Volatile && Owner != null && Owner.GetDataValue(DataName) != null;
    }

    protected override bool WriteStoredValue(object value)
    {
      if (m_Volatile || Owner == null)
      {
        return false;
      }
      Owner.SetDataValue(DataName, value);
      return true;
    }

    /// <summary>A configuration parameter entered in the given controller data type.</summary>
    public ToConfigurationProperty(string name, DomainClass owner, TypeClass typeClass)
      : this(name, name, owner)
    {
      TypeClass = typeClass;
    }

    /// <summary>A configuration parameter with its default value, entered in the given controller data type.</summary>
    public ToConfigurationProperty(string name, DomainClass owner, TypeClass typeClass, T defaultValue)
      : this(name, owner, typeClass)
    {
      DefaultValue = defaultValue;
    }

    /// <summary>The controller data type the value is entered in.</summary>
    public TypeClass TypeClass { get; }

    public override string PersistentName => DataName;
  }
}
