using System.ComponentModel;
using System;
using System.Collections.Generic;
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
  public abstract class TfpProperty : ITfpProperty, IPropertyAdapter
  {
    private readonly Dictionary<Type, object> m_Services = new Dictionary<Type, object>();
    private readonly Dictionary<TfpPropertyAspect, TfpPropertyAdapter> m_Adapters = new Dictionary<TfpPropertyAspect, TfpPropertyAdapter>();
    private ITfpProperty m_LowerLimit;
    private ITfpProperty m_UpperLimit;
    private bool m_LowerExclusive;
    private bool m_UpperExclusive;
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

    public Derivation Derivation { get; protected set; }

    public TfpPropertyInformation Information { get; protected set; }

    /// <summary>The dependencies of this property on others.</summary>
    public IList<CalcDependency> Dependencies { get; } = new List<CalcDependency>();

    public object Value
    {
      get { return HasValue ? ReadValue() : null; }
      set { SetValue(value); }
    }

    public bool HasValue => m_HasValue || HasStoredValue();

    public object ValueBeforeUpdate => Owner != null && Owner.TryGetValueBeforeUpdate(this, out object value) ? value : Value;

    public bool HasValueBeforeUpdate => ValueBeforeUpdate != null;

    public object DefaultValue { get; set; }

    public bool HasError => HasValue && !IsWithinLimits(Value);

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

    public UI.ToolTip ToolTip { get; set; }

    public MultiLanguageString DisplayUnitText => DisplayUnitTextCalculator?.Invoke();

    public Derivation ReadOnlyIfMonitoringDerivations { get; set; }

    public IEnumPropertyData EnumerationData { get; set; }

    public Func<object> ValueCalculator { get; set; }

    public Func<object> GuiValueCalculator { get; set; }

    public Func<bool> EnableCalculator { get; set; }

    public Func<bool> ReadOnlyCalculator { get; set; }

    public Func<MultiLanguageString> DisplayUnitTextCalculator { get; set; }

    /// <summary>Gives the error text of the current value; null when there is none.</summary>
    public Func<string> ErrorInfoCalculator { get; set; }

    /// <summary>The fault of the last calculation that could not run; null when it ran.</summary>
    public Exception CalculationError { get; set; }

    /// <summary>The value shown on a screen: the GUI calculator's value, else the value.</summary>
    public object GuiValue => GuiValueCalculator != null ? GuiValueCalculator() : Value;

    public event EventHandler Changed;

    public void SetLimits(ITfpProperty lowerLimit, ITfpProperty upperLimit, bool lowerExclusive, bool upperExclusive)
    {
      m_LowerLimit = lowerLimit;
      m_UpperLimit = upperLimit;
      m_LowerExclusive = lowerExclusive;
      m_UpperExclusive = upperExclusive;
    }

    public ITfpProperty LowerLimit => m_LowerLimit;

    public ITfpProperty UpperLimit => m_UpperLimit;

    /// <summary>True when the value lies within the limits that have a value.</summary>
    public bool IsWithinLimits(object value)
    {
      if (!(value is IConvertible) || value is string || value is bool)
      {
        return true;
      }
      double v = Convert.ToDouble(value, CultureInfo.InvariantCulture);
      if (m_LowerLimit != null && m_LowerLimit.HasValue && m_LowerLimit.Value is IConvertible)
      {
        double low = Convert.ToDouble(m_LowerLimit.Value, CultureInfo.InvariantCulture);
        if (m_LowerExclusive ? v <= low : v < low)
        {
          return false;
        }
      }
      if (m_UpperLimit != null && m_UpperLimit.HasValue && m_UpperLimit.Value is IConvertible)
      {
        double high = Convert.ToDouble(m_UpperLimit.Value, CultureInfo.InvariantCulture);
        if (m_UpperExclusive ? v >= high : v > high)
        {
          return false;
        }
      }
      return true;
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

    public virtual object GetService(Type serviceType)
    {
      m_Services.TryGetValue(serviceType, out object service);
      return service;
    }

    public IPropertyAdapter GetPropertyAdapter(TfpPropertyAspect aspect)
    {
      if (!m_Adapters.TryGetValue(aspect, out TfpPropertyAdapter adapter))
      {
        adapter = new TfpPropertyAdapter(this);
        m_Adapters[aspect] = adapter;
      }
      return adapter;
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
      object calculated = ValueCalculator();
      if (calculated is KeepCurrentValue)
      {
        return false;
      }
      StoreValue(ConvertValue(calculated, ValueType));
      CalculationError = null;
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
      foreach (TfpPropertyAdapter adapter in m_Adapters.Values)
      {
        adapter.RaisePropertyChanged();
      }
      Changed?.Invoke(this, EventArgs.Empty);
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

    /// <summary>Whether the property is shown; shown unless the calculator says otherwise.</summary>
    public Func<bool> BrowsableCalculator { get; set; }

    public bool Browsable => BrowsableCalculator == null || BrowsableCalculator();

    /// <summary>True when the value is out of its limits, could not be calculated, or an error calculator reports an error.</summary>
    public bool IsErroneous => HasError || CalculationError != null || ErrorInfoCalculator?.Invoke() != null;

    /// <summary>The name the value is kept under in the object's data.</summary>
    public virtual string PersistentName => BaseName;

    /// <summary>The value as the property adapters read and write it.</summary>
    public object PropertyValue
    {
      get { return Value; }
      set { SetValue(value); }
    }

    /// <summary>True when a screen shows the value in a plain control even for several objects.</summary>
    public bool SuppressMultiValueControl { get; set; }

    /// <summary>The converter a screen uses to show and parse the value; null for the default one.</summary>
    public TypeConverter ClientTypeConverter { get; private set; }

    public void SetClientTypeConverter(TypeConverter typeConverter)
    {
      ClientTypeConverter = typeConverter;
    }

    public void SetLimits(ITfpProperty lowerLimit, ITfpProperty upperLimit)
    {
      SetLimits(lowerLimit, upperLimit, false, false);
    }

    /// <summary>Limits the value; with useLessEqualForLowerValue a value equal to the lower limit is out of it too.</summary>
    public void SetLimits(ITfpProperty lowerLimit, ITfpProperty upperLimit, bool useLessEqualForLowerValue)
    {
      SetLimits(lowerLimit, upperLimit, useLessEqualForLowerValue, false);
    }

    public void SetLowerLimit(ITfpProperty lowerLimit)
    {
      SetLimits(lowerLimit, m_UpperLimit, false, m_UpperExclusive);
    }

    /// <summary>Sets the lower limit; with useLessEqual a value equal to the limit is out of it too.</summary>
    public void SetLowerLimit(ITfpProperty lowerLimit, bool useLessEqual)
    {
      SetLimits(lowerLimit, m_UpperLimit, useLessEqual, m_UpperExclusive);
    }

    public void SetUpperLimit(ITfpProperty upperLimit)
    {
      SetLimits(m_LowerLimit, upperLimit, m_LowerExclusive, false);
    }

    /// <summary>Sets the upper limit; with useLessEqual a value equal to the limit is out of it too.</summary>
    public void SetUpperLimit(ITfpProperty upperLimit, bool useLessEqual)
    {
      SetLimits(m_LowerLimit, upperLimit, m_LowerExclusive, useLessEqual);
    }

    /// <summary>The standard error text of a value out of its limits; null within them.</summary>
    public string StdLimitErrorInfoCalculator()
    {
      if (!HasValue || IsWithinLimits(Value))
      {
        return null;
      }
      return PropertyName + ": " + Value + " is out of [" + (m_LowerLimit?.Value ?? "") + ", " + (m_UpperLimit?.Value ?? "") + "]";
    }

    /// <summary>The standard error text of a value that could not be calculated; null when it could.</summary>
    public string StdNoCalculationPossibleErrorInfoCalculator()
    {
      return CalculationError == null ? null : PropertyName + ": " + CalculationError.Message;
    }

    /// <summary>True when the object's data holds the value (a configuration parameter with a start value).</summary>
    public bool HasDataValue => HasStoredValue();

    #region IPropertyAdapter (the property is its own adapter for screens and lists)

    TypeConverter IPropertyAdapter.TypeConverter => ClientTypeConverter ?? TypeDescriptor.GetConverter(ValueType);

    object IPropertyAdapter.TypeEditor => null;

    object IPropertyAdapter.PropertyOwner => Owner;

    Type IPropertyAdapter.PropertyType => ValueType;

    event EventHandler<PropertyAdapterUpdateEventArgs> IPropertyAdapter.PropertyChanged
    {
      add { m_AdapterChanged += value; }
      remove { m_AdapterChanged -= value; }
    }

    private EventHandler<PropertyAdapterUpdateEventArgs> m_AdapterChanged;

    void IPropertyAdapter.SetValueWithoutCommand(object value)
    {
      SetValue(value);
    }

    #endregion
  }
}
