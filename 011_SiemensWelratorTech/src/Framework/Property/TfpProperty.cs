using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// The engine of the properties: holds the calculators and the dependencies, and carries a change
  /// of some parts of a property to the properties that depend on it. One change, with everything
  /// it causes, is one propagation: its initiator is the property whose value was set from outside,
  /// each property recalculates a set of parts at most once in it, and a dependency lets it pass
  /// only when a reason matches, the reason's conditions hold and no excluded property is on its
  /// path.
  /// </summary>
  public abstract class TfpProperty : ITfpProperty
  {
    private const TFPPs ValueParts = TFPPs.Value | TFPPs.Calculator | TFPPs.CalcDependency;

    [ThreadStatic]
    private static Propagation s_Current;

    [ThreadStatic]
    private static List<Action> s_AfterPass;

    /// <summary>
    /// The running update pass; outside of one, a pass that is not running.
    /// </summary>
    internal static PropertyUpdate.UpdatePass CurrentUpdatePass
    {
      get
      {
        var current = s_Current;
        return current == null
          ? new PropertyUpdate.UpdatePass(false, null, ChangeTrigger.None)
          : new PropertyUpdate.UpdatePass(true, current.Initiator, current.Trigger);
      }
    }

    /// <summary>
    /// Runs the action when the running pass is over; at once outside of a pass.
    /// </summary>
    internal static void ExecuteAfterCurrentUpdatePass(Action action)
    {
      if (s_Current == null)
      {
        action();
        return;
      }
      (s_AfterPass ?? (s_AfterPass = new List<Action>())).Add(action);
    }

    private static void RunAfterPassActions()
    {
      while (s_Current == null && s_AfterPass != null && s_AfterPass.Count > 0)
      {
        var action = s_AfterPass[0];
        s_AfterPass.RemoveAt(0);
        action();
      }
    }

    private readonly List<CalcDependency> m_Dependents = new List<CalcDependency>();

    protected TfpProperty(string name, DomainClass owner, string propertyName = null)
    {
      Name = name ?? throw new ArgumentNullException(nameof(name));
      Owner = owner;
      PropertyName = propertyName ?? MemberOf(name);
      owner?.RegisterProperty(this);
    }

    /// <summary>
    /// The data-block member of a property name: the name up to its first "?view" suffix.
    /// </summary>
    public static string MemberOf(string name)
    {
      var index = name.IndexOf('?');
      return index < 0 ? name : name.Substring(0, index);
    }

    public string Name { get; }

    public string PropertyName { get; }

    public string BaseName => MemberOf(Name);

    public DomainClass Owner { get; }

    public abstract Type Type { get; }

    public event EventHandler<TfpPropertyChangedEventArgs> Changed;

    #region Value

    /// <summary>
    /// The stored value.
    /// </summary>
    protected abstract object ReadValue();

    /// <summary>
    /// Stores the value (already of <see cref="Type"/>); false when it was the same.
    /// </summary>
    protected abstract bool WriteValue(object value);

    public object Value
    {
      get { return ReadValue(); }
      set { SetValue(value); }
    }

    /// <summary>
    /// The value, as the other property kits of the host name it.
    /// </summary>
    public object PropertyValue
    {
      get { return Value; }
      set { Value = value; }
    }

    /// <summary>
    /// The value the property shows while its store holds none; also what
    /// <see cref="ResetToDefault"/> sets.
    /// </summary>
    public object DefaultValue { get; set; }

    /// <summary>
    /// Sets the default value (when there is one).
    /// </summary>
    public void ResetToDefault()
    {
      if (DefaultValue != null)
      {
        SetValue(DefaultValue);
      }
    }

    /// <summary>
    /// The value before its last change.
    /// </summary>
    public object ValueBeforeUpdate
    {
      get { return m_ValueBeforeUpdate; }
      private set
      {
        m_ValueBeforeUpdate = value;
        HasValueBeforeUpdate = true;
      }
    }

    private object m_ValueBeforeUpdate;

    public bool HasValueBeforeUpdate { get; private set; }

    public bool ForceUsage { get; set; }

    public bool ForceUpdateValue { get; set; }

    public bool IsExlListRelevant { get; set; } = true;

    public bool SuppressMultiValueControl { get; set; }

    public string PersistentName => PropertyName;

    private string m_NameInOpenness;
    private bool m_NameInOpennessSet;

    public string NameInOpenness
    {
      get { return m_NameInOpennessSet ? m_NameInOpenness : Name; }
      set
      {
        m_NameInOpenness = value;
        m_NameInOpennessSet = true;
      }
    }

    public string ValueString()
    {
      var value = Value;
      if (value == null)
      {
        return string.Empty;
      }
      var converter = TypeConverter;
      return converter != null && converter.CanConvertTo(typeof(string))
        ? converter.ConvertToString(null, CultureInfo.CurrentCulture, value)
        : Convert.ToString(value, CultureInfo.CurrentCulture);
    }

    public virtual bool HasValue => ReadValue() != null;

    public object GuiValue => GuiValueCalculator != null ? GuiValueCalculator() : Value;

    /// <summary>
    /// Sets the value from outside: the change starts a propagation with this property as its
    /// initiator (unless one is running).
    /// </summary>
    public void SetValue(object value)
    {
      SetValue(value, ChangeTrigger.None);
    }

    /// <summary>
    /// Sets the value; the change carries its trigger, so that dependencies that exclude the
    /// trigger let it not pass.
    /// </summary>
    public void SetValue(object value, ChangeTrigger trigger)
    {
      if (value is KeepCurrentValue)
      {
        return;
      }
      var old = ReadValue();
      if (!WriteValue(ConvertToType(value)) && !ForceUpdateValue)
      {
        return;
      }
      ValueBeforeUpdate = old;
      OnValueWritten();
      Notify(TFPPs.Value, trigger);
    }

    /// <summary>
    /// Called after a new value was stored.
    /// </summary>
    protected virtual void OnValueWritten()
    {
    }

    /// <summary>
    /// The value converted to the property's type; null stays null for reference types and
    /// becomes the default for value types.
    /// </summary>
    protected object ConvertToType(object value)
    {
      var type = Type;
      if (value == null)
      {
        return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
      }
      if (type.IsInstanceOfType(value) || type == typeof(object))
      {
        return value;
      }
      var target = Nullable.GetUnderlyingType(type) ?? type;
      if (target.IsEnum)
      {
        return value is string ? Enum.Parse(target, (string)value) : Enum.ToObject(target, value);
      }
      if (value is Enum)
      {
        value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture);
      }
      return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
    }

    #endregion

    #region Presentation

    public MultiLanguageString DisplayName { get; set; }

    public MultiLanguageString ShortDisplayName { get; set; }

    public Unit.PhysicalUnit DisplayUnit { get; set; }

    public MultiLanguageString DisplayUnitText
    {
      get
      {
        if (DisplayUnitTextCalculator != null)
        {
          return DisplayUnitTextCalculator();
        }
        return DisplayUnit == null ? null : new MultiLanguageString(DisplayUnit.Symbol);
      }
    }

    public IToolTipServiceProvider ToolTip { get; set; }

    public IEnumPropertyData EnumerationData { get; set; }

    public Derivation ReadOnlyIfMonitoringDerivations { get; set; }

    public Limit LowerLimit { get; set; }

    public Limit UpperLimit { get; set; }

    public void SetLowerLimit(ITfpProperty bound, bool useLessEqual = true)
    {
      LowerLimit = new Limit(bound, !useLessEqual);
      CreateCalcDepTo(bound).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
    }

    public void SetUpperLimit(ITfpProperty bound, bool useLessEqual = true)
    {
      UpperLimit = new Limit(bound, !useLessEqual);
      CreateCalcDepTo(bound).AddReason(TFPPs.Value, TFPPs.ErrorInfo);
    }

    /// <summary>
    /// Sets both limits; a null bound leaves that side without a limit.
    /// </summary>
    public void SetLimits(ITfpProperty lower, ITfpProperty upper, bool useLessEqualForLowerValue = true, bool useLessEqualForUpperValue = true)
    {
      if (lower != null)
      {
        SetLowerLimit(lower, useLessEqualForLowerValue);
      }
      if (upper != null)
      {
        SetUpperLimit(upper, useLessEqualForUpperValue);
      }
    }

    public Limit ExceededLimit
    {
      get
      {
        double value;
        if (!TryGetNumber(Value, out value))
        {
          return null;
        }
        double bound;
        if (LowerLimit != null && TryGetNumber(LowerLimit.Bound.Value, out bound)
            && (value < bound || (LowerLimit.Exclusive && value == bound)))
        {
          return LowerLimit;
        }
        if (UpperLimit != null && TryGetNumber(UpperLimit.Bound.Value, out bound)
            && (value > bound || (UpperLimit.Exclusive && value == bound)))
        {
          return UpperLimit;
        }
        return null;
      }
    }

    public TfpPropertyInformation Information { get; set; }

    public bool Enable => EnableCalculator == null || EnableCalculator();

    public bool ReadOnly
    {
      get
      {
        if (ReadOnlyCalculator != null && ReadOnlyCalculator())
        {
          return true;
        }
        if (Owner == null)
        {
          return false;
        }
        return Owner.ReadOnly || (ReadOnlyIfMonitoringDerivations != Derivation.Normal && Owner.IsMonitoring.Value);
      }
    }

    public bool Browsable => BrowsableCalculator == null || BrowsableCalculator();

    public virtual bool ShowOnlineState => Owner != null && Owner.IsMonitoring.Value && Name.IndexOf("?Online", StringComparison.Ordinal) >= 0;

    public TfRolloutInfo ErrorInfo => ErrorInfoCalculator?.Invoke();

    public bool HasError
    {
      get
      {
        var info = ErrorInfo;
        return info != null && info.ErrorState == ErrorState.Error;
      }
    }

    public bool IsErroneous
    {
      get
      {
        var info = ErrorInfo;
        return info != null && info.ErrorState != ErrorState.None && info.ErrorState != ErrorState.Information;
      }
    }

    #endregion

    #region Calculators

    public Func<object> ValueCalculator { get; set; }

    public Func<object> GuiValueCalculator { get; set; }

    public Func<bool> EnableCalculator { get; set; }

    public Func<bool> ReadOnlyCalculator { get; set; }

    public Func<bool> BrowsableCalculator { get; set; }

    public Func<TfRolloutInfo> ErrorInfoCalculator { get; set; }

    public Func<MultiLanguageString> DisplayUnitTextCalculator { get; set; }

    /// <summary>
    /// An error when the value lies outside the lower or upper limit; null otherwise, and when the
    /// value or a limit's value is missing or not a number.
    /// </summary>
    public TfRolloutInfo StdLimitErrorInfoCalculator()
    {
      var exceeded = ExceededLimit;
      if (exceeded == null)
      {
        return null;
      }
      var bound = Convert.ToDouble(exceeded.Bound.Value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
      var text = ReferenceEquals(exceeded, LowerLimit)
        ? "The value must be " + (exceeded.Exclusive ? "greater than " : "at least ") + bound + "."
        : "The value must be " + (exceeded.Exclusive ? "less than " : "at most ") + bound + ".";
      return new RolloutInfo(new MultiLanguageString(text), ErrorState.Error);
    }

    /// <summary>
    /// An error when the (calculated) value could not be calculated: it is missing or not a finite
    /// number.
    /// </summary>
    public TfRolloutInfo StdNoCalculationPossibleErrorInfoCalculator()
    {
      double value;
      if (!HasValue || (TryGetNumber(Value, out value) && (double.IsNaN(value) || double.IsInfinity(value))))
      {
        return new RolloutInfo(new MultiLanguageString("No calculation possible."), ErrorState.Error);
      }
      return null;
    }

    /// <summary>
    /// Installs, and returns, the error calculator of an enumerated property: a value that is none
    /// of the valid items of <see cref="EnumerationData"/> is an error.
    /// </summary>
    public Func<TfRolloutInfo> GetDefaultEnumErrorInfoCalculator()
    {
      var calculator = new EnumNoDefaultErrorInfoCalculator();
      ErrorInfoCalculator = () =>
      {
        if (EnumerationData == null || !HasValue)
        {
          return null;
        }
        var info = calculator.Calculate(EnumerationData, Value, new MultiLanguageString("The value is not one of the choices."));
        return info.ErrorState == ErrorState.None ? null : info;
      };
      return ErrorInfoCalculator;
    }

    private static bool TryGetNumber(object value, out double number)
    {
      number = 0;
      if (value == null || value is string || value is bool)
      {
        return false;
      }
      try
      {
        number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
        return true;
      }
      catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException)
      {
        return false;
      }
    }

    #endregion

    #region IPropertyAdapter

    private System.ComponentModel.TypeConverter m_TypeConverter;
    private EventHandler<PropertyAdapterUpdateEventArgs> m_PropertyChanged;

    public void SetClientTypeConverter(System.ComponentModel.TypeConverter typeConverter)
    {
      m_TypeConverter = typeConverter;
    }

    public System.ComponentModel.TypeConverter TypeConverter => m_TypeConverter ?? System.ComponentModel.TypeDescriptor.GetConverter(Type);

    public object TypeEditor => null;

    public object PropertyOwner => Owner;

    public Type PropertyType => Type;

    /// <summary>
    /// Raised, as for an adapter, when a part of the property changed.
    /// </summary>
    public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged
    {
      add
      {
        if (m_PropertyChanged == null)
        {
          Changed += RaisePropertyChanged;
        }
        m_PropertyChanged += value;
      }
      remove
      {
        m_PropertyChanged -= value;
        if (m_PropertyChanged == null)
        {
          Changed -= RaisePropertyChanged;
        }
      }
    }

    private void RaisePropertyChanged(object sender, TfpPropertyChangedEventArgs e)
    {
      bool valueChanged = (e.Parts & (TFPPs.Value | TFPPs.Text | TFPPs.ValueStatus)) != 0;
      m_PropertyChanged?.Invoke(this, new PropertyAdapterUpdateEventArgs(true, valueChanged));
    }

    /// <summary>
    /// Sets the value as the editor does: text goes through the type converter.
    /// </summary>
    public void SetValueWithoutCommand(object value)
    {
      if (ReadOnly)
      {
        throw new InvalidOperationException("The property is read-only: " + Name);
      }
      Value = value is string && Type != typeof(string) && Type != typeof(object)
        ? TypeConverter.ConvertFromString(null, CultureInfo.CurrentCulture, (string)value)
        : value;
    }

    public virtual object GetService(Type serviceType)
    {
      if (serviceType == null)
      {
        return null;
      }
      if (serviceType.IsInstanceOfType(this))
      {
        return this;
      }
      if (serviceType == typeof(IErrorInfo))
      {
        return ErrorInfo;
      }
      if (serviceType == typeof(IToolTipServiceProvider) && ToolTip != null)
      {
        return ToolTip;
      }
      return GetPropertyService(serviceType);
    }

    #endregion

    #region Adapters

    private readonly Dictionary<Type, object> m_Services = new Dictionary<Type, object>();

    public void AddService(Type serviceType, object service)
    {
      if (serviceType == null)
      {
        throw new ArgumentNullException(nameof(serviceType));
      }
      m_Services[serviceType] = service;
    }

    /// <summary>
    /// The service added for the type; null when none was.
    /// </summary>
    public object GetPropertyService(Type serviceType)
    {
      object service;
      return serviceType != null && m_Services.TryGetValue(serviceType, out service) ? service : null;
    }

    /// <summary>
    /// An adapter that binds a control to the property: it shows the value (the GUI value for the
    /// public aspect), writes an edited value back, and follows the property's changes.
    /// </summary>
    public IPropertyAdapter GetPropertyAdapter(TfpPropertyAspect aspect)
    {
      return new TfpPropertyAdapter(this, aspect);
    }

    private sealed class TfpPropertyAdapter : IPropertyAdapter
    {
      private readonly TfpProperty m_Property;
      private readonly TfpPropertyAspect m_Aspect;
      private EventHandler<PropertyAdapterUpdateEventArgs> m_PropertyChanged;

      public TfpPropertyAdapter(TfpProperty property, TfpPropertyAspect aspect)
      {
        m_Property = property;
        m_Aspect = aspect;
      }

      public object PropertyValue
      {
        get { return m_Aspect == TfpPropertyAspect.Public ? m_Property.GuiValue : m_Property.Value; }
        set { SetValueWithoutCommand(value); }
      }

      public System.ComponentModel.TypeConverter TypeConverter => System.ComponentModel.TypeDescriptor.GetConverter(m_Property.Type);

      public object TypeEditor => null;

      public bool ReadOnly => m_Property.ReadOnly;

      public bool Browsable => m_Property.Browsable;

      public bool Enable => m_Property.Enable;

      public string PropertyName => m_Property.Name;

      public object PropertyOwner => m_Property.Owner;

      public Type PropertyType => m_Property.Type;

      public event EventHandler<PropertyAdapterUpdateEventArgs> PropertyChanged
      {
        add
        {
          if (m_PropertyChanged == null)
          {
            m_Property.Changed += OnPropertyChanged;
          }
          m_PropertyChanged += value;
        }
        remove
        {
          m_PropertyChanged -= value;
          if (m_PropertyChanged == null)
          {
            m_Property.Changed -= OnPropertyChanged;
          }
        }
      }

      private void OnPropertyChanged(object sender, TfpPropertyChangedEventArgs e)
      {
        bool valueChanged = (e.Parts & (TFPPs.Value | TFPPs.Text | TFPPs.ValueStatus)) != 0;
        m_PropertyChanged?.Invoke(this, new PropertyAdapterUpdateEventArgs(true, valueChanged));
      }

      public void SetValueWithoutCommand(object value)
      {
        if (ReadOnly)
        {
          throw new InvalidOperationException("The property is read-only: " + m_Property.Name);
        }
        m_Property.Value = value is string && m_Property.Type != typeof(string) && m_Property.Type != typeof(object)
          ? TypeConverter.ConvertFromString(null, CultureInfo.CurrentCulture, (string)value)
          : value;
      }

      public object GetService(Type serviceType)
      {
        if (serviceType == typeof(ITfpProperty) || serviceType == typeof(TfpProperty))
        {
          return m_Property;
        }
        if (serviceType == typeof(IErrorInfo))
        {
          return m_Property.ErrorInfo;
        }
        return m_Property.GetPropertyService(serviceType);
      }
    }

    #endregion

    #region Dependencies and propagation

    public ITfpCalcDependency CreateCalcDepTo(ITfpProperty source)
    {
      var tfpSource = source as TfpProperty;
      if (tfpSource == null)
      {
        throw new ArgumentException("The source must be a property of the Tech framework: " + source, nameof(source));
      }
      var dependency = new CalcDependency(tfpSource, this);
      tfpSource.m_Dependents.Add(dependency);
      return dependency;
    }

    /// <summary>
    /// An order dependency: it names no reason, so it carries no change; it only records that
    /// this property comes after <paramref name="predecessor"/>.
    /// </summary>
    public ITfpCalcDependency CreateOrderDepTo(ITfpProperty predecessor)
    {
      var dependency = CreateCalcDepTo(predecessor);
      m_Predecessors.Add(predecessor);
      return dependency;
    }

    private readonly List<ITfpProperty> m_Predecessors = new List<ITfpProperty>();

    /// <summary>
    /// The properties this one is calculated after.
    /// </summary>
    public IEnumerable<ITfpProperty> Predecessors => m_Predecessors;

    /// <summary>
    /// True while the change that is being propagated started at this property.
    /// </summary>
    public bool IsChangeInitiator => s_Current != null && ReferenceEquals(s_Current.Initiator, this);

    public void Recalculate(TFPPs parts)
    {
      var propagation = s_Current;
      if (propagation != null && !propagation.Visit(this, parts))
      {
        return;
      }
      var changed = parts;
      if ((parts & ValueParts) != 0 && ValueCalculator != null)
      {
        var result = ValueCalculator();
        if (!(result is KeepCurrentValue))
        {
          var old = ReadValue();
          if (WriteValue(ConvertToType(result)))
          {
            ValueBeforeUpdate = old;
            OnValueWritten();
            changed |= TFPPs.Value;
          }
        }
      }
      Notify(changed);
    }

    /// <summary>
    /// Tells the listeners and the dependents that the parts changed.
    /// </summary>
    protected void Notify(TFPPs parts)
    {
      Notify(parts, ChangeTrigger.None);
    }

    private void Notify(TFPPs parts, ChangeTrigger trigger)
    {
      var outer = s_Current;
      if (outer == null)
      {
        s_Current = new Propagation(this) { Trigger = trigger };
        s_Current.Visit(this, parts);
      }
      s_Current.Path.Push(this);
      try
      {
        Changed?.Invoke(this, new TfpPropertyChangedEventArgs(parts));
        foreach (var dependency in m_Dependents.ToList())
        {
          var consequences = dependency.ConsequencesOf(parts, s_Current);
          if (consequences != TFPPs.None)
          {
            dependency.TargetProperty.Recalculate(consequences);
          }
        }
      }
      finally
      {
        s_Current.Path.Pop();
        if (outer == null)
        {
          s_Current = null;
        }
      }
      if (outer == null)
      {
        RunAfterPassActions();
      }
    }

    /// <summary>
    /// Recalculates everything the property's calculators give (the value included), as on
    /// opening the editor.
    /// </summary>
    public void RecalculateAll()
    {
      Recalculate(TFPPs.MainReason | TFPPs.Calculator | TFPPs.ErrorInfo | TFPPs.Text);
    }

    public override string ToString() => Name + "=" + Convert.ToString(Value, CultureInfo.InvariantCulture);

    private sealed class Propagation
    {
      private readonly Dictionary<TfpProperty, TFPPs> m_Done = new Dictionary<TfpProperty, TFPPs>();

      public Propagation(TfpProperty initiator)
      {
        Initiator = initiator;
      }

      public TfpProperty Initiator { get; }

      /// <summary>
      /// What caused the change.
      /// </summary>
      public ChangeTrigger Trigger { get; set; }

      /// <summary>
      /// The properties the change is passing through now, innermost on top.
      /// </summary>
      public Stack<TfpProperty> Path { get; } = new Stack<TfpProperty>();

      /// <summary>
      /// Every property the change has reached.
      /// </summary>
      public IEnumerable<TfpProperty> Reached => m_Done.Keys;

      /// <summary>
      /// Marks the parts of the property as recalculated; false when all of them already were.
      /// </summary>
      public bool Visit(TfpProperty property, TFPPs parts)
      {
        TFPPs done;
        m_Done.TryGetValue(property, out done);
        if ((parts & ~done) == 0 && m_Done.ContainsKey(property))
        {
          return false;
        }
        m_Done[property] = done | parts;
        return true;
      }
    }

    private sealed class CalcDependency : ITfpCalcDependency
    {
      private readonly List<Reason> m_Reasons = new List<Reason>();
      private readonly HashSet<ITfpProperty> m_PathExcludes = new HashSet<ITfpProperty>();
      private readonly HashSet<ITfpProperty> m_TriggerExcludes = new HashSet<ITfpProperty>();
      private readonly HashSet<ChangeTrigger> m_ExcludedTriggers = new HashSet<ChangeTrigger>();

      public CalcDependency(TfpProperty source, TfpProperty target)
      {
        SourceProperty = source;
        TargetProperty = target;
      }

      public TfpProperty SourceProperty { get; }

      public TfpProperty TargetProperty { get; }

      public ITfpProperty Source => SourceProperty;

      public ITfpProperty Target => TargetProperty;

      public ITfpCalcDependency AddReason(TFPPs reasons, TFPPs consequences)
      {
        m_Reasons.Add(new Reason(reasons, consequences));
        return this;
      }

      public ITfpCalcDependency AddReason(TfpPropertyRole reason, RttPropertyRole consequence)
      {
        return AddReason(TFPPs.Value, consequence == RttPropertyRole.INIT_ONLY ? TFPPs.None : TFPPs.Value);
      }

      public ITfpCalcDependency AddReason(Change reason, Change consequence)
      {
        return AddReason(PartsOf(reason), PartsOf(consequence));
      }

      private static TFPPs PartsOf(Change change)
      {
        switch (change)
        {
          case Change.OnErrorChange:
          case Change.Error:
            return TFPPs.ErrorInfo;
          case Change.BrowseOffline:
          case Change.Browsable:
            return TFPPs.Browsable;
          default:
            return TFPPs.Value;
        }
      }

      public ITfpCalcDependency AddTriggerExclude(params ChangeTrigger[] triggers)
      {
        m_ExcludedTriggers.UnionWith(triggers);
        return this;
      }

      public ITfpCalcDependency AddCondition(Func<bool> condition)
      {
        if (m_Reasons.Count == 0)
        {
          throw new InvalidOperationException("A condition needs a reason to apply to: " + TargetProperty.Name);
        }
        m_Reasons[m_Reasons.Count - 1].Conditions.Add(condition ?? throw new ArgumentNullException(nameof(condition)));
        return this;
      }

      public ITfpCalcDependency AddPathExclude(params ITfpProperty[] properties)
      {
        m_PathExcludes.UnionWith(properties.Where(p => p != null));
        return this;
      }

      public ITfpCalcDependency AddTriggerExclude(params ITfpProperty[] properties)
      {
        m_TriggerExcludes.UnionWith(properties.Where(p => p != null));
        return this;
      }

      public TFPPs ConsequencesOf(TFPPs changed, Propagation propagation)
      {
        if (m_TriggerExcludes.Contains(propagation.Initiator)
            || m_ExcludedTriggers.Contains(propagation.Trigger)
            || (m_PathExcludes.Count > 0 && propagation.Path.Any(p => m_PathExcludes.Contains(p))))
        {
          return TFPPs.None;
        }
        var consequences = TFPPs.None;
        foreach (var reason in m_Reasons)
        {
          if ((reason.Reasons & changed) != 0 && reason.Conditions.All(c => c()))
          {
            consequences |= reason.Consequences;
          }
        }
        return consequences;
      }

      private sealed class Reason
      {
        public Reason(TFPPs reasons, TFPPs consequences)
        {
          Reasons = reasons;
          Consequences = consequences;
        }

        public TFPPs Reasons { get; }

        public TFPPs Consequences { get; }

        public List<Func<bool>> Conditions { get; } = new List<Func<bool>>();
      }
    }

    #endregion
  }

  /// <summary>
  /// The roles a property plays in the Tech framework's kit, for the dependencies the real-time
  /// kit names.
  /// </summary>
  public enum TfpPropertyRole
  {
    PRIMARY
  }

  /// <summary>
  /// The roles of the real-time kit: a primary dependency recalculates the value; an init-only
  /// one only on initialisation.
  /// </summary>
  public enum RttPropertyRole
  {
    PRIMARY,
    INIT_ONLY
  }
}
