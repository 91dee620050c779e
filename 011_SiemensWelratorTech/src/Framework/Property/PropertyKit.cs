using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// Base of the properties: keeps the value, the reasons and the conditions, and raises the
  /// change event with the parts that changed.
  /// </summary>
  public abstract class TfpPropertyBase<T> : MultiValueProperty, ITfpProperty, IServiceProvider, ICalculatedProperty
  {
    private readonly List<Tuple<TFPPs, TFPPs, Func<bool>>> m_Reasons = new List<Tuple<TFPPs, TFPPs, Func<bool>>>();

    protected TfpPropertyBase(string name)
    {
      Name = name;
    }

    public string Name { get; }

    public Type Type => typeof(T);

    public MultiLanguageString DisplayName { get; set; }

    /// <summary>
    /// The choices of an enumerated value; null for a free value.
    /// </summary>
    public IEnumPropertyData EnumerationData { get; set; }

    public abstract T TypedValue { get; set; }

    object ITfpProperty.Value
    {
      get { return TypedValue; }
      set { TypedValue = value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T)); }
    }

    public T Value
    {
      get { return TypedValue; }
      set { TypedValue = value; }
    }

    public static implicit operator T(TfpPropertyBase<T> property) => property.TypedValue;

    public event EventHandler<TfpPropertyChangedEventArgs> Changed;

    /// <summary>
    /// The reasons with their consequences and conditions.
    /// </summary>
    public IEnumerable<Tuple<TFPPs, TFPPs, Func<bool>>> Reasons => m_Reasons;

    public ITfpProperty AddReason(TFPPs reasons, TFPPs consequences)
    {
      m_Reasons.Add(Tuple.Create(reasons, consequences, (Func<bool>)null));
      return this;
    }

    public ITfpProperty AddCondition(Func<bool> condition)
    {
      if (m_Reasons.Count == 0)
      {
        throw new InvalidOperationException("A condition needs a reason to apply to: " + Name);
      }
      var last = m_Reasons[m_Reasons.Count - 1];
      m_Reasons[m_Reasons.Count - 1] = Tuple.Create(last.Item1, last.Item2, condition);
      return this;
    }

    /// <summary>
    /// The parts of this property that a change of the given parts of another property changes.
    /// </summary>
    public TFPPs ConsequencesOf(TFPPs changed)
    {
      return m_Reasons.Where(r => (r.Item1 & changed) != 0 && (r.Item3 == null || r.Item3()))
                      .Aggregate(TFPPs.None, (all, r) => all | r.Item2);
    }

    protected void OnChanged(TFPPs parts)
    {
      CalcDependency.Path.Add(this);
      try
      {
        Changed?.Invoke(this, new TfpPropertyChangedEventArgs(parts));
      }
      finally
      {
        CalcDependency.Path.RemoveAt(CalcDependency.Path.Count - 1);
      }
    }

    public override string ToString() => Name + "=" + TypedValue;

    /// <summary>
    /// True when the property holds a value of its own; a property without one shows its default.
    /// </summary>
    public override bool HasValue => true;

    public T DefaultValue { get; set; }

    /// <summary>
    /// Computes the value again when a property it depends on changes (see <see cref="CreateCalcDepTo"/>),
    /// and gives the value of a property that holds none when the domain class starts.
    /// </summary>
    public Func<T> ValueCalculator { get; set; }

    /// <summary>
    /// The validation state of the value; null or a state of None when the value is fine.
    /// </summary>
    public Func<RolloutInfo> ErrorInfoCalculator { get; set; }

    /// <summary>
    /// Whether the value may be edited; enabled when there is no calculator.
    /// </summary>
    public Func<bool> EnableCalculator { get; set; }

    public Siemens.Welrator.Tech.Framework.UI.ToolTip ToolTip { get; set; }

    public RolloutInfo ErrorInfo => ErrorInfoCalculator?.Invoke() ?? new RolloutInfo();

    public bool Enable => EnableCalculator?.Invoke() ?? true;

    /// <summary>
    /// Makes parts of this property follow changes of the source property; the reasons are added to
    /// the returned dependency.
    /// </summary>
    public CalcDependency CreateCalcDepTo(ITfpProperty source)
    {
      return new CalcDependency(source, this);
    }

    /// <summary>
    /// Brings the given parts up to date: the value from its calculator, the other parts by telling
    /// the listeners.
    /// </summary>
    public void Recalculate(TFPPs parts)
    {
      if ((parts & TFPPs.Value) != 0 && ValueCalculator != null)
      {
        TypedValue = ValueCalculator();
      }
      TFPPs others = parts & ~TFPPs.Value;
      if (others != TFPPs.None)
      {
        OnChanged(others);
      }
    }

    /// <summary>
    /// Sets the value from the calculator when the property holds none yet.
    /// </summary>
    public void Initialize()
    {
      if (!HasValue && ValueCalculator != null)
      {
        TypedValue = ValueCalculator();
      }
    }

    public virtual object GetService(Type serviceType)
    {
      if (serviceType == typeof(Siemens.Automation.Basics.DataBinding.IErrorInfo) || serviceType == typeof(RolloutInfo) || serviceType == typeof(TfRolloutInfo))
      {
        return ErrorInfo;
      }
      return serviceType.IsInstanceOfType(this) ? this : null;
    }
  }

  /// <summary>
  /// A configuration property of a technology object: a member of its data block, read and written
  /// through the owner's property provider.
  /// </summary>
  public class ToConfigurationProperty<T> : TfpPropertyBase<T>
  {
    private readonly DomainClass m_Owner;

    public ToConfigurationProperty(string name, DomainClass owner)
      : base(name)
    {
      m_Owner = owner;
    }

    public override T TypedValue
    {
      get
      {
        if (m_Volatile)
        {
          return m_HasVolatileValue ? m_VolatileValue : DefaultValue;
        }
        object value = m_Owner?.PropertyProvider?.GetValue(Name);
        return value == null ? DefaultValue : (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
      }
      set
      {
        if (HasValue && Equals(value, TypedValue))
        {
          return;
        }
        if (m_Volatile)
        {
          m_VolatileValue = value;
          m_HasVolatileValue = true;
        }
        else
        {
          m_Owner.PropertyProvider.SetValue(Name, value);
        }
        OnChanged(TFPPs.Value);
      }
    }

    private bool m_Volatile;
    private bool m_HasVolatileValue;
    private T m_VolatileValue;

    /// <summary>
    /// A property of the object that lives only while the domain class does (an editor's mirror of
    /// a stored value); it is not written to the data block.
    /// </summary>
    public static ToConfigurationProperty<T> CreateVolatile(string name, DomainClass owner)
    {
      return new ToConfigurationProperty<T>(name, owner) { m_Volatile = true };
    }

    public bool IsVolatile => m_Volatile;

    /// <summary>
    /// True when the data block (or, for a volatile property, the editor) holds a value.
    /// </summary>
    public override bool HasValue => m_Volatile ? m_HasVolatileValue : m_Owner?.PropertyProvider?.GetValue(Name) != null;
  }

  /// <summary>
  /// A property with a fixed value.
  /// </summary>
  public class ToConstantProperty<T> : TfpPropertyBase<T>
  {
    private readonly T m_Value;

    public ToConstantProperty(string name, T value)
      : base(name)
    {
      m_Value = value;
    }

    public override T TypedValue
    {
      get { return m_Value; }
      set { throw new InvalidOperationException("A constant property keeps its value: " + Name); }
    }
  }

  /// <summary>
  /// A property that lives only in memory, while the editor is open.
  /// </summary>
  public class VolatileProperty<T> : TfpPropertyBase<T>
  {
    private T m_Value;

    public VolatileProperty(string name, T value = default(T))
      : base(name)
    {
      m_Value = value;
    }

    public override T TypedValue
    {
      get { return m_Value; }
      set
      {
        if (Equals(value, m_Value))
        {
          return;
        }
        m_Value = value;
        OnChanged(TFPPs.Value);
      }
    }
  }

  /// <summary>
  /// An in-memory property of any value.
  /// </summary>
  public class VolatileProperty : VolatileProperty<object>
  {
    public VolatileProperty(string name, object value = null)
      : base(name, value)
    {
    }
  }

  /// <summary>
  /// An in-memory property of a technology object.
  /// </summary>
  public class ToVolatileProperty<T> : VolatileProperty<T>
  {
    public ToVolatileProperty(string name, T value = default(T))
      : base(name, value)
    {
    }
  }

  /// <summary>
  /// The validation state of a property with its message.
  /// </summary>
  public class RolloutInfo : TfRolloutInfo
  {
    public RolloutInfo()
    {
    }

    public RolloutInfo(MultiLanguageString errorMessage, Siemens.Automation.Basics.DataBinding.ErrorState errorState)
      : base(errorMessage, errorState)
    {
    }
  }

  /// <summary>
  /// One choice of an enumerated property.
  /// </summary>
  public interface IEnumItem
  {
    IConvertible Value { get; }

    MultiLanguageString Description { get; }

    bool IsValid { get; }
  }

  /// <summary>
  /// The choices of an enumerated property.
  /// </summary>
  public interface IEnumPropertyData
  {
    IEnumerable<IEnumItem> Items { get; }
  }

  public class EnumItem : IEnumItem
  {
    public EnumItem(IConvertible value, MultiLanguageString description)
    {
      Value = value;
      Description = description;
    }

    public IConvertible Value { get; }

    public MultiLanguageString Description { get; }

    public virtual bool IsValid => true;
  }

  public class EnumPropertyData : IEnumPropertyData
  {
    public EnumPropertyData(IEnumerable<IEnumItem> items)
    {
      Items = items ?? throw new ArgumentNullException(nameof(items));
    }

    public EnumPropertyData(Dictionary<IConvertible, string> itemInfos, Type resourceType)
      : this(itemInfos.Select(pair => (IEnumItem)new EnumItem(pair.Key, new MultiLanguageString(pair.Value, resourceType))).ToList())
    {
    }

    public IEnumerable<IEnumItem> Items { get; }
  }

  /// <summary>
  /// Validates an enumerated property that has no default: a value that is none of the valid
  /// choices is an error.
  /// </summary>
  public class EnumNoDefaultErrorInfoCalculator
  {
    public RolloutInfo Calculate(IEnumPropertyData enumerationData, object value, MultiLanguageString errorMessage)
    {
      bool valid = enumerationData != null && enumerationData.Items.Any(i => i.IsValid && Equals(Convert.ChangeType(i.Value, value?.GetType() ?? typeof(object)), value));
      return valid ? new RolloutInfo() : new RolloutInfo(errorMessage, Siemens.Automation.Basics.DataBinding.ErrorState.Error);
    }
  }
}
