using System;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// The base of the properties that stand for several single values of one member.
  /// </summary>
  public abstract class MultiValueBase : TfpProperty
  {
    protected MultiValueBase(string name, DomainClass owner, string propertyName = null)
      : base(name, owner, propertyName)
    {
    }

    /// <summary>
    /// The single-value property of the member for the derivation: the configured (offline)
    /// value for <see cref="Derivation.Walkthrough"/>, else this property.
    /// </summary>
    public ITfpProperty GetSingleValueProperty(Derivation derivation)
    {
      if (derivation == Derivation.Walkthrough && Owner != null && BaseName != Name)
      {
        return Owner.GetPublicProperty(BaseName) ?? this;
      }
      return this;
    }
  }

  /// <summary>
  /// A property whose value can come from several places (the offline configuration, the online
  /// value, a start value), chosen by the view suffixes of its name. Its <see cref="HasValue"/>
  /// is whether the place the property reads holds a value.
  /// </summary>
  public abstract class MultiValueProperty : MultiValueBase
  {
    protected MultiValueProperty(string name, DomainClass owner, string propertyName = null)
      : base(name, owner, propertyName)
    {
    }

    /// <summary>
    /// The view suffixes of the name ("Online", "Configuration", "StartValue", ...), in order.
    /// </summary>
    public string[] Views
    {
      get
      {
        var parts = Name.Split('?');
        var views = new string[parts.Length - 1];
        System.Array.Copy(parts, 1, views, 0, views.Length);
        return views;
      }
    }
  }

  /// <summary>
  /// A property of values of type <typeparamref name="T"/>.
  /// </summary>
  public abstract class TfpPropertyBase<T> : MultiValueProperty
  {
    protected TfpPropertyBase(string name, DomainClass owner, string propertyName = null)
      : base(name, owner, propertyName)
    {
    }

    public override Type Type => typeof(T);

    /// <summary>
    /// The value, typed.
    /// </summary>
    public new T Value
    {
      get
      {
        var value = base.Value;
        return value == null ? default(T) : (T)ConvertToType(value);
      }
      set { base.Value = value; }
    }

    public static implicit operator T(TfpPropertyBase<T> property) => property == null ? default(T) : property.Value;
  }

  /// <summary>
  /// A configuration property of a technology object: a member of its data block, read and written
  /// through the owner's property provider. The public name may carry view suffixes
  /// ("Ax.MaxVelocity?Online") or differ from the member it shows (a second name).
  /// </summary>
  public class ToConfigurationProperty<T> : TfpPropertyBase<T>
  {
    private readonly bool m_Volatile;
    private object m_VolatileValue;

    public ToConfigurationProperty(string name, DomainClass owner)
      : base(name, owner)
    {
    }

    private ToConfigurationProperty(string name, DomainClass owner, bool isVolatile)
      : base(name, owner)
    {
      m_Volatile = isVolatile;
    }

    /// <summary>
    /// A configuration property that keeps its value in memory instead of a data-block member
    /// (a value the editor composes, such as one byte of an IP address); no value until one is
    /// set.
    /// </summary>
    public static ToConfigurationProperty<T> CreateVolatile(string name, DomainClass owner)
    {
      return new ToConfigurationProperty<T>(name, owner, true);
    }

    public ToConfigurationProperty(string name, string propertyName, DomainClass owner)
      : base(name, owner, propertyName)
    {
    }

    /// <summary>
    /// A configuration property with the data-block type of its member.
    /// </summary>
    public ToConfigurationProperty(string name, DomainClass owner, object dataType)
      : base(name, owner)
    {
      DataType = dataType;
    }

    /// <summary>
    /// A configuration property with the data-block type of its member and the value it shows
    /// while the member has none.
    /// </summary>
    public ToConfigurationProperty(string name, DomainClass owner, object dataType, T defaultValue)
      : base(name, owner)
    {
      DataType = dataType;
      DefaultValue = defaultValue;
    }

    /// <summary>
    /// The data-block type of the member, as the caller gave it; null when none was given.
    /// </summary>
    public object DataType { get; }

    public override bool HasValue
    {
      get
      {
        if (m_Volatile)
        {
          return m_VolatileValue != null;
        }
        object value;
        return Owner?.PropertyProvider != null && Owner.PropertyProvider.TryGetValue(PropertyName, out value) && value != null;
      }
    }

    protected override object ReadValue()
    {
      if (m_Volatile)
      {
        return m_VolatileValue;
      }
      object value;
      if (Owner?.PropertyProvider == null || !Owner.PropertyProvider.TryGetValue(PropertyName, out value) || value == null)
      {
        return DefaultValue == null ? null : ConvertToType(DefaultValue);
      }
      return ConvertToType(value);
    }

    protected override bool WriteValue(object value)
    {
      if (Equals(value, ReadValue()))
      {
        return false;
      }
      if (m_Volatile)
      {
        m_VolatileValue = value;
        return true;
      }
      if (Owner?.PropertyProvider == null)
      {
        throw new InvalidOperationException("The property has no data block to write to: " + Name);
      }
      Owner.PropertyProvider.SetValue(PropertyName, value);
      return true;
    }
  }

  /// <summary>
  /// A property with a fixed value (the constants limits and checks refer to, such as "C 0.0").
  /// </summary>
  public class ToConstantProperty<T> : TfpPropertyBase<T>
  {
    private readonly T m_Value;

    public ToConstantProperty(string name, T value)
      : this(name, null, value)
    {
    }

    public ToConstantProperty(string name, DomainClass owner, T value)
      : this(name, owner, value, null)
    {
    }

    /// <summary>
    /// A constant with the type of the data block it stands for.
    /// </summary>
    public ToConstantProperty(string name, DomainClass owner, T value, object dataType)
      : base(name, owner)
    {
      m_Value = value;
      DataType = dataType;
    }

    /// <summary>
    /// The data-block type of the constant, as the caller gave it; null when none was given.
    /// </summary>
    public object DataType { get; }

    public override bool HasValue => true;

    protected override object ReadValue() => m_Value;

    protected override bool WriteValue(object value)
    {
      throw new InvalidOperationException("A constant property keeps its value: " + Name);
    }
  }

  /// <summary>
  /// A property that lives only in memory, while the editor is open; the base of the typed
  /// in-memory properties, so that fields of any of them can be held as one type.
  /// </summary>
  public class VolatileProperty : MultiValueProperty
  {
    private object m_Value;
    private bool m_HasValue;

    protected VolatileProperty(string name, DomainClass owner)
      : base(name, owner)
    {
    }

    public VolatileProperty(string name, DomainClass owner, object value)
      : base(name, owner)
    {
      m_Value = value;
      m_HasValue = true;
    }

    public override Type Type => typeof(object);

    /// <summary>
    /// What the property's value is derived from.
    /// </summary>
    public Derivation Derivation { get; protected set; }

    public override bool HasValue => m_HasValue;

    /// <summary>
    /// Stores the initial value without telling anyone (construction).
    /// </summary>
    protected void InitValue(object value)
    {
      m_Value = value;
      m_HasValue = true;
    }

    protected override object ReadValue() => m_HasValue || DefaultValue == null ? m_Value : ConvertToType(DefaultValue);

    protected override bool WriteValue(object value)
    {
      if (m_HasValue && Equals(value, m_Value))
      {
        return false;
      }
      m_Value = value;
      m_HasValue = true;
      return true;
    }

    /// <summary>
    /// Forgets the value.
    /// </summary>
    public void ClearValue()
    {
      m_Value = null;
      m_HasValue = false;
    }
  }

  /// <summary>
  /// An in-memory property of values of type <typeparamref name="T"/>.
  /// </summary>
  public class VolatileProperty<T> : VolatileProperty
  {
    /// <summary>
    /// A property without a value until one is set.
    /// </summary>
    public VolatileProperty(string name, DomainClass owner)
      : base(name, owner)
    {
    }

    public VolatileProperty(string name, DomainClass owner, T value)
      : base(name, owner)
    {
      InitValue(value);
    }

    /// <summary>
    /// A property whose value makes the properties derived from <paramref name="derivation"/>
    /// read-only while monitoring.
    /// </summary>
    public VolatileProperty(string name, DomainClass owner, T value, Derivation derivation)
      : this(name, owner, value)
    {
      Derivation = derivation;
    }

    public VolatileProperty(string name, DomainClass owner, T value, TfpPropertyInformation information)
      : this(name, owner, value)
    {
      Information = information;
    }

    public override Type Type => typeof(T);

    /// <summary>
    /// The value, typed.
    /// </summary>
    public new T Value
    {
      get
      {
        var value = base.Value;
        return value == null ? default(T) : (T)ConvertToType(value);
      }
      set { base.Value = value; }
    }

    public static implicit operator T(VolatileProperty<T> property) => property == null ? default(T) : property.Value;
  }

  /// <summary>
  /// An in-memory property of a technology object's own data (not of its data block).
  /// </summary>
  public class ToVolatileProperty<T> : VolatileProperty<T>
  {
    public ToVolatileProperty(string name, DomainClass owner, T value)
      : base(name, owner, value)
    {
    }
  }

  /// <summary>
  /// An in-memory property of the editor's environment (a view state, a selection), which does not
  /// belong to the object's data.
  /// </summary>
  public class EnvironmentalProperty<T> : VolatileProperty<T>
  {
    public EnvironmentalProperty(string name, DomainClass owner, T value)
      : base(name, owner, value)
    {
    }
  }

  /// <summary>
  /// The online address a commissioning value is written to or read from: its value is the number
  /// to write; the symbolic address comes from another property (the source), and the data type
  /// says how the value is written.
  /// </summary>
  public class OnlineAddressProperty<T> : VolatileProperty<T>
  {
    private ITfpProperty m_SymbolicAddressSource;

    public OnlineAddressProperty(string name, DomainClass owner, object dataType)
      : base(name, owner)
    {
      DataType = dataType;
    }

    public object DataType { get; }

    /// <summary>
    /// The address the value goes to, from the source; null when there is none.
    /// </summary>
    public string SymbolicAddress => m_SymbolicAddressSource?.Value as string;

    /// <summary>
    /// The property whose value is the symbolic address; a change of its value recalculates this
    /// property.
    /// </summary>
    public void SetSymbolicAddressSource(ITfpProperty source)
    {
      m_SymbolicAddressSource = source ?? throw new ArgumentNullException(nameof(source));
      CreateCalcDepTo(source).AddReason(TFPPs.Value, TFPPs.Value);
    }

    public override bool ShowOnlineState => Owner != null && Owner.IsMonitoring.Value;
  }
}
