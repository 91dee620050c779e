using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// The working part of every property: value (stored, or calculated by its ValueCalculator),
  /// state calculators, limits, dependencies, services and property adapters.
  /// </summary>
  public abstract class TfpProperty : ITfpProperty
  {
    private readonly Dictionary<Type, object> m_Services = new Dictionary<Type, object>();
    private Limit m_LowerLimit;
    private Limit m_UpperLimit;
    private object m_Value;
    private bool m_HasValue;

    protected TfpProperty(string propertyName, string baseName, DomainClass owner, Type valueType)
    {
      PropertyName = propertyName;
      BaseName = baseName;
      Owner = owner;
      ValueType = valueType;
      owner?.RegisterProperty(this);
    }

    public string PropertyName { get; }

    public string BaseName { get; }

    public DomainClass Owner { get; }

    public Type ValueType { get; }

    public Type PropertyType => ValueType;

    public object PropertyOwner => Owner;

    public TypeConverter TypeConverter => ClientTypeConverter;

    public object TypeEditor => null;

    /// <summary>Whether the property is shown; shown unless the calculator says otherwise.</summary>
    public bool Browsable => BrowsableCalculator == null || BrowsableCalculator();

    public bool ForceUpdateValue { get; set; }

    public bool ShowOnlineState { get; set; }

    public string NameInOpenness { get; set; }

    public string ValueString()
    {
      return Format(Value);
    }

    public Derivation Derivation { get; protected set; }

    public TfpPropertyInformation Information { get; protected set; }

    /// <summary>The dependencies of this property on others.</summary>
    public IList<CalcDependency> Dependencies { get; } = new List<CalcDependency>();

    public object Value
    {
      get { return HasValue ? ReadValue() : null; }
      set { SetValue(value); }
    }

    /// <summary>The value a screen shows and edits: the GUI value; a text set is converted.</summary>
    public object PropertyValue
    {
      get { return GuiValue; }
      set { SetValue(value); }
    }

    public void SetValueWithoutCommand(object value)
    {
      SetValue(value);
    }

    public bool HasValue => m_HasValue || HasStoredValue();

    public object ValueBeforeUpdate => Owner != null && Owner.TryGetValueBeforeUpdate(this, out object value) ? value : Value;

    public bool HasValueBeforeUpdate => ValueBeforeUpdate != null;

    public object DefaultValue { get; set; }

    /// <summary>True when the value has an error: the error calculator's answer where there is one, else whether the value is out of its limits.</summary>
    public bool HasError => HasValue && (ErrorInfoCalculator != null ? ErrorInfo != null : !IsWithinLimits(Value));

    /// <summary>The error of the current value; null when it has none.</summary>
    public IErrorInfo ErrorInfo => ErrorInfoCalculator?.Invoke();

    public bool Enable => EnableCalculator == null || EnableCalculator();

    public bool ReadOnly
    {
      get
      {
        if (ReadOnlyCalculator != null && ReadOnlyCalculator())
        {
          return true;
        }
        // While the object is monitored, the derivations that make a property read-only apply.
        return ReadOnlyIfMonitoringDerivations != Derivation.Normal && Owner != null && Owner.IsMonitoring != null && Owner.IsMonitoring.Value;
      }
    }

    public bool IsChangeInitiator => Owner != null && ReferenceEquals(Owner.ChangeInitiator, this);

    public bool ForceUsage { get; set; }

    public bool IsExlListRelevant { get; set; } = true;

    public MultiLanguageString DisplayName { get; set; }

    public IToolTipServiceProvider ToolTip { get; set; }

    public MultiLanguageString DisplayUnitText => DisplayUnitTextCalculator?.Invoke();

    public Derivation ReadOnlyIfMonitoringDerivations { get; set; }

    public IEnumPropertyData EnumerationData { get; set; }

    public Func<object> ValueCalculator { get; set; }

    public Func<object> GuiValueCalculator { get; set; }

    public Func<bool> EnableCalculator { get; set; }

    public Func<bool> ReadOnlyCalculator { get; set; }

    public Func<MultiLanguageString> DisplayUnitTextCalculator { get; set; }

    public Func<IErrorInfo> ErrorInfoCalculator { get; set; }

    /// <summary>The fault of the last calculation that could not run; null when it ran.</summary>
    public Exception CalculationError { get; set; }

    /// <summary>The value shown on a screen: the GUI calculator's value, else the value.</summary>
    public object GuiValue => GuiValueCalculator != null ? GuiValueCalculator() : Value;

    public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged;

    public void SetLimits(ITfpProperty lowerLimit, ITfpProperty upperLimit, bool lowerExclusive, bool upperExclusive)
    {
      m_LowerLimit = lowerLimit == null ? null : new Limit(lowerLimit, lowerExclusive);
      m_UpperLimit = upperLimit == null ? null : new Limit(upperLimit, upperExclusive);
    }

    public void SetLimits(ITfpProperty lowerLimit, ITfpProperty upperLimit)
    {
      SetLimits(lowerLimit, upperLimit, false, false);
    }

    public void SetLowerLimit(ITfpProperty lowerLimit)
    {
      SetLowerLimit(lowerLimit, false);
    }

    /// <summary>Sets the lower limit; with useLessEqual a value equal to the limit is out of it too.</summary>
    public void SetLowerLimit(ITfpProperty lowerLimit, bool useLessEqual)
    {
      m_LowerLimit = lowerLimit == null ? null : new Limit(lowerLimit, useLessEqual);
    }

    public Limit LowerLimit
    {
      get { return m_LowerLimit; }
      set { m_LowerLimit = value; }
    }

    public Limit UpperLimit
    {
      get { return m_UpperLimit; }
      set { m_UpperLimit = value; }
    }

    public TOut ValueOrDefault<TOut>(TOut defaultValue)
    {
      return HasValue && Value is TOut value ? value : defaultValue;
    }

    public TOut ValueBeforeUpdateOrDefault<TOut>()
    {
      return ValueBeforeUpdate is TOut value ? value : default(TOut);
    }

    /// <summary>True when the value lies within the limits that have a value.</summary>
    public bool IsWithinLimits(object value)
    {
      return ExceededLimitOf(value) == null;
    }

    public Limit ExceededLimit => HasValue ? ExceededLimitOf(Value) : null;

    private Limit ExceededLimitOf(object value)
    {
      if (!(value is IConvertible) || value is string || value is bool)
      {
        return null;
      }
      double v = Convert.ToDouble(value, CultureInfo.InvariantCulture);
      if (m_LowerLimit != null && m_LowerLimit.IsExceededFromAbove(v))
      {
        return m_LowerLimit;
      }
      if (m_UpperLimit != null && m_UpperLimit.IsExceededFromBelow(v))
      {
        return m_UpperLimit;
      }
      return null;
    }

    public CalcDependency CreateCalcDepTo(ITfpProperty source)
    {
      var dependency = new CalcDependency(source, this, true);
      Dependencies.Add(dependency);
      return dependency;
    }

    public CalcDependency CreateOrderDepTo(ITfpProperty source)
    {
      var dependency = new CalcDependency(source, this, false);
      Dependencies.Add(dependency);
      return dependency;
    }

    public void AddService(Type serviceType, object service)
    {
      m_Services[serviceType] = service;
    }

    /// <summary>An added service of the type; as IErrorInfo, else the error of the current value (null when it has none).</summary>
    public virtual object GetService(Type serviceType)
    {
      if (!m_Services.TryGetValue(serviceType, out object service) && serviceType == typeof(IErrorInfo))
      {
        return ErrorInfo;
      }
      return service;
    }

    /// <summary>The property is its own adapter, whatever the aspect.</summary>
    public IPropertyAdapter GetPropertyAdapter(TfpPropertyAspect aspect)
    {
      return this;
    }

    /// <summary>
    /// Sets the value as a user or a command does: converts it to the value type, stores it and
    /// lets the owner recalculate the dependent properties.
    /// </summary>
    public void SetValue(object value)
    {
      object converted = ConvertValue(value, ValueType);
      if (Owner != null)
      {
        Owner.ChangeValue(this, converted);
      }
      else
      {
        StoreValue(converted);
      }
    }

    /// <summary>Recalculates the value by the ValueCalculator; false when there is none.</summary>
    public bool Recalculate()
    {
      if (ValueCalculator == null)
      {
        return false;
      }
      object value = ValueCalculator();
      CalculationError = null;
      if (value is KeepCurrentValue)
      {
        return false;
      }
      StoreValue(ConvertValue(value, ValueType));
      return true;
    }

    /// <summary>Stores the value without recalculating others.</summary>
    public void StoreValue(object value)
    {
      if (value == null)
      {
        m_HasValue = false;
        m_Value = null;
        WriteStoredValue(null);
        return;
      }
      if (!WriteStoredValue(value))
      {
        m_Value = value;
        m_HasValue = true;
      }
    }

    /// <summary>Tells the adapters and listeners that the value or state changed.</summary>
    public void RaiseChanged()
    {
      PropertyChanged?.Invoke(this, new PropertyAdapterUpdateEventArgs(true, true));
    }

    /// <summary>The value held in memory or in the object's data.</summary>
    protected virtual object ReadValue()
    {
      return m_HasValue ? m_Value : ReadStoredValue();
    }

    /// <summary>The value held in the object's data; null when the property keeps none there.</summary>
    protected virtual object ReadStoredValue()
    {
      return null;
    }

    protected virtual bool HasStoredValue()
    {
      return false;
    }

    /// <summary>Writes the value to the object's data; false when the property keeps none there.</summary>
    protected virtual bool WriteStoredValue(object value)
    {
      return false;
    }

    /// <summary>A value as text, numbers in the invariant culture.</summary>
    public static string Format(object value)
    {
      if (value == null)
      {
        return string.Empty;
      }
      return value is IFormattable formattable ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
    }

    /// <summary>Converts a value (a text from the project file or a screen) to the value type.</summary>
    public static object ConvertValue(object value, Type type)
    {
      if (value == null || type == null || type == typeof(object) || type.IsInstanceOfType(value))
      {
        return value;
      }
      Type target = Nullable.GetUnderlyingType(type) ?? type;
      if (target == typeof(MultiLanguageString))
      {
        return new MultiLanguageString(value.ToString());
      }
      if (target.IsEnum)
      {
        return value is string text ? Enum.Parse(target, text, true) : Enum.ToObject(target, value);
      }
      if (value is string s && target == typeof(bool))
      {
        return s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) || s.Trim() == "1";
      }
      if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
      {
        return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
      }
      return value;
    }

    public override string ToString()
    {
      return PropertyName + " = " + Value;
    }

    /// <summary>The unit the value is shown in; null for a value without unit.</summary>
    public Unit.PhysicalUnit DisplayUnit { get; set; }

    /// <summary>The short label (for narrow columns); null when the display name serves.</summary>
    public MultiLanguageString ShortDisplayName { get; set; }

    public Func<bool> BrowsableCalculator { get; set; }

    /// <summary>True when the value has an error (see HasError) or could not be calculated.</summary>
    public bool IsErroneous => HasError || CalculationError != null;

    /// <summary>The name the value is kept under in the object's data.</summary>
    public virtual string PersistentName => BaseName;

    /// <summary>True when a screen shows the value in a plain control even for several objects.</summary>
    public bool SuppressMultiValueControl { get; set; }

    /// <summary>The converter a screen uses to show and parse the value; null for the default one.</summary>
    public TypeConverter ClientTypeConverter { get; private set; }

    public void SetClientTypeConverter(TypeConverter typeConverter)
    {
      ClientTypeConverter = typeConverter;
    }

    /// <summary>Limits the value; with useLessEqualForLowerValue a value equal to the lower limit is out of it too.</summary>
    public void SetLimits(ITfpProperty lowerLimit, ITfpProperty upperLimit, bool useLessEqualForLowerValue)
    {
      SetLimits(lowerLimit, upperLimit, useLessEqualForLowerValue, false);
    }

    public void SetUpperLimit(ITfpProperty upperLimit)
    {
      SetUpperLimit(upperLimit, false);
    }

    /// <summary>Sets the upper limit; with useLessEqual a value equal to the limit is out of it too.</summary>
    public void SetUpperLimit(ITfpProperty upperLimit, bool useLessEqual)
    {
      m_UpperLimit = upperLimit == null ? null : new Limit(upperLimit, useLessEqual);
    }

    /// <summary>The standard error of a value out of its limits; null within them.</summary>
    public IErrorInfo StdLimitErrorInfoCalculator()
    {
      if (!HasValue || IsWithinLimits(Value))
      {
        return null;
      }
      return new TfRolloutInfo(new MultiLanguageString(PropertyName + ": " + Value + " is out of [" + m_LowerLimit?.Value + ", " + m_UpperLimit?.Value + "]"), ErrorState.Error);
    }

    /// <summary>The standard error of a value that could not be calculated; null when it could.</summary>
    public IErrorInfo StdNoCalculationPossibleErrorInfoCalculator()
    {
      return CalculationError == null ? null : new TfRolloutInfo(new MultiLanguageString(PropertyName + ": " + CalculationError.Message), ErrorState.Error);
    }

    /// <summary>True when the object's data holds the value (a configuration parameter with a start value).</summary>
    public bool HasDataValue => HasStoredValue();
  }
}
