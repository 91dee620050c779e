using System;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// A property of a technology object's domain class: a name, a value, how it is shown (display
  /// name, unit, tool tip, enable, read-only, browsable, error) and the calculators that derive
  /// these from other properties. A change of some parts (<see cref="TFPPs"/>) of one property makes
  /// the properties that depend on it (<see cref="CreateCalcDepTo"/>) recalculate the parts the
  /// dependency names.
  /// </summary>
  public interface ITfpProperty : IPropertyAdapter
  {
    string Name { get; }


    /// <summary>
    /// The name without its "?view" suffixes.
    /// </summary>
    string BaseName { get; }

    Type Type { get; }

    DomainClass Owner { get; }

    object Value { get; set; }


    /// <summary>
    /// The value as the editor shows it: the GUI value calculator's result, else the value.
    /// </summary>
    object GuiValue { get; }

    bool HasValue { get; }

    bool HasError { get; }

    bool IsErroneous { get; }

    TfRolloutInfo ErrorInfo { get; }

    /// <summary>
    /// True while the change that is being propagated started at this property.
    /// </summary>
    bool IsChangeInitiator { get; }


    /// <summary>
    /// True while the property shows the online value of its member (its owner monitors).
    /// </summary>
    bool ShowOnlineState { get; }

    MultiLanguageString DisplayName { get; set; }

    MultiLanguageString ShortDisplayName { get; set; }

    /// <summary>
    /// The value before its last change; whether there was one.
    /// </summary>
    object ValueBeforeUpdate { get; }

    bool HasValueBeforeUpdate { get; }

    /// <summary>
    /// The value as text (through the property's type converter).
    /// </summary>
    string ValueString();

    /// <summary>
    /// The data-block member the property persists to.
    /// </summary>
    string PersistentName { get; }

    /// <summary>
    /// The name scripting (openness) knows the property by; null hides it from scripting.
    /// </summary>
    string NameInOpenness { get; set; }

    /// <summary>
    /// The property is used even where nothing refers to it (kept in lists and checks).
    /// </summary>
    bool ForceUsage { get; set; }

    /// <summary>
    /// Setting an equal value still counts as a change.
    /// </summary>
    bool ForceUpdateValue { get; set; }

    /// <summary>
    /// Whether the expert list shows the property.
    /// </summary>
    bool IsExlListRelevant { get; set; }

    /// <summary>
    /// The editor shows one value, not the several (offline, online, start) it could.
    /// </summary>
    bool SuppressMultiValueControl { get; set; }

    /// <summary>
    /// The limit the value exceeds; null when it exceeds none.
    /// </summary>
    Limit ExceededLimit { get; }

    void SetLowerLimit(ITfpProperty bound, bool useLessEqual = true);

    void SetUpperLimit(ITfpProperty bound, bool useLessEqual = true);

    void SetLimits(ITfpProperty lower, ITfpProperty upper, bool useLessEqualForLowerValue = true, bool useLessEqualForUpperValue = true);

    /// <summary>
    /// The converter between the value and its text in the editor.
    /// </summary>
    void SetClientTypeConverter(System.ComponentModel.TypeConverter typeConverter);

    /// <summary>
    /// This property is calculated after <paramref name="predecessor"/> when both recalculate.
    /// </summary>
    ITfpCalcDependency CreateOrderDepTo(ITfpProperty predecessor);

    Unit.PhysicalUnit DisplayUnit { get; set; }

    MultiLanguageString DisplayUnitText { get; }

    IToolTipServiceProvider ToolTip { get; set; }

    IEnumPropertyData EnumerationData { get; set; }

    /// <summary>
    /// While the owner monitors and any of these derivations applies, the property is read-only.
    /// </summary>
    Derivation ReadOnlyIfMonitoringDerivations { get; set; }

    Limit LowerLimit { get; set; }

    Limit UpperLimit { get; set; }

    Func<object> ValueCalculator { get; set; }

    Func<object> GuiValueCalculator { get; set; }

    Func<bool> EnableCalculator { get; set; }

    Func<bool> ReadOnlyCalculator { get; set; }

    Func<bool> BrowsableCalculator { get; set; }

    Func<TfRolloutInfo> ErrorInfoCalculator { get; set; }

    Func<MultiLanguageString> DisplayUnitTextCalculator { get; set; }

    /// <summary>
    /// Makes this property depend on <paramref name="source"/>; the returned dependency says
    /// which parts of the source make which parts of this property recalculate.
    /// </summary>
    ITfpCalcDependency CreateCalcDepTo(ITfpProperty source);

    /// <summary>
    /// An adapter that binds a control to the given aspect of the property.
    /// </summary>
    IPropertyAdapter GetPropertyAdapter(TfpPropertyAspect aspect);

    /// <summary>
    /// A service the property's adapters serve (a custom facade factory that shows it as a push
    /// button, ...).
    /// </summary>
    void AddService(Type serviceType, object service);

    /// <summary>
    /// Recalculates the given parts and tells the dependents.
    /// </summary>
    void Recalculate(TFPPs parts);

    /// <summary>
    /// Raised when the value or another part of the property changed.
    /// </summary>
    event EventHandler<TfpPropertyChangedEventArgs> Changed;
  }

  /// <summary>
  /// A dependency of a property on a source property: reasons (parts of the source) with their
  /// consequences (parts of the dependent), each with optional conditions, and the properties
  /// whose changes must not travel through it.
  /// </summary>
  public interface ITfpCalcDependency
  {
    ITfpProperty Source { get; }

    ITfpProperty Target { get; }

    ITfpCalcDependency AddReason(TFPPs reasons, TFPPs consequences);

    /// <summary>
    /// The reason as the real-time kit names it: a primary change of the source recalculates the
    /// value.
    /// </summary>
    ITfpCalcDependency AddReason(TfpPropertyRole reason, RttPropertyRole consequence);

    /// <summary>
    /// The reason as the change kit names it (<see cref="Change"/>).
    /// </summary>
    ITfpCalcDependency AddReason(Change reason, Change consequence);

    /// <summary>
    /// The last added reason applies only while the condition holds.
    /// </summary>
    ITfpCalcDependency AddCondition(Func<bool> condition);

    /// <summary>
    /// A change that passed through one of these properties does not go on through this
    /// dependency.
    /// </summary>
    ITfpCalcDependency AddPathExclude(params ITfpProperty[] properties);

    /// <summary>
    /// A change that started at one of these properties does not go on through this dependency.
    /// </summary>
    ITfpCalcDependency AddTriggerExclude(params ITfpProperty[] properties);

    /// <summary>
    /// A change caused by one of these triggers does not go on through this dependency.
    /// </summary>
    ITfpCalcDependency AddTriggerExclude(params ChangeTrigger[] triggers);
  }

  /// <summary>
  /// The parts of a property that changed.
  /// </summary>
  public class TfpPropertyChangedEventArgs : EventArgs
  {
    public TfpPropertyChangedEventArgs(TFPPs parts)
    {
      Parts = parts;
    }

    public TFPPs Parts { get; }
  }

  /// <summary>
  /// The aspect of a property an adapter shows: its value as designed (offline), as public
  /// (what the editor shows, online while monitoring), or its plain value.
  /// </summary>
  public enum TfpPropertyAspect
  {
    Value,
    Design,
    Public
  }

  /// <summary>
  /// The kinds of change of the change kit: of a value (OnValueChange, OnValue, Goal,
  /// OneSidedLoad, ReloadResult), of the error (OnErrorChange, Error), of browsability
  /// (BrowseOffline, Browsable).
  /// </summary>
  public enum Change
  {
    OnValueChange,
    OnValue,
    OnErrorChange,
    Goal,
    OneSidedLoad,
    ReloadResult,
    Error,
    BrowseOffline,
    Browsable
  }

  /// <summary>
  /// What caused a change: the user or a calculation (None), going online, or browsing the
  /// offline values.
  /// </summary>
  public enum ChangeTrigger
  {
    None,
    Online,
    BrowseOffline
  }

  /// <summary>
  /// What a value calculator returns to leave the value as it is.
  /// </summary>
  public sealed class KeepCurrentValue
  {
  }

  /// <summary>
  /// Extra information on a property: a change of it is traced.
  /// </summary>
  [Flags]
  public enum TfpPropertyInformation
  {
    None = 0,
    TraceChange = 1
  }

  /// <summary>
  /// Typed reads of a property's value.
  /// </summary>
  public static class TfpPropertyExtensions
  {
    /// <summary>
    /// The value; <paramref name="defaultValue"/> when there is none or it is of another type.
    /// </summary>
    public static T ValueOrDefault<T>(this ITfpProperty property, T defaultValue = default(T))
    {
      if (property == null || !property.HasValue)
      {
        return defaultValue;
      }
      var value = property.Value;
      return value is T ? (T)value : defaultValue;
    }

    /// <summary>
    /// The value before the last change; <paramref name="defaultValue"/> when there was none or
    /// it is of another type.
    /// </summary>
    public static T ValueBeforeUpdateOrDefault<T>(this ITfpProperty property, T defaultValue = default(T))
    {
      if (property == null || !property.HasValueBeforeUpdate)
      {
        return defaultValue;
      }
      var value = property.ValueBeforeUpdate;
      return value is T ? (T)value : defaultValue;
    }
  }

  /// <summary>
  /// A limit of a numeric property given by another property; exclusive limits reject the limit
  /// value itself.
  /// </summary>
  public class Limit
  {
    public Limit(ITfpProperty bound, bool exclusive)
    {
      Bound = bound ?? throw new ArgumentNullException(nameof(bound));
      Exclusive = exclusive;
    }

    public ITfpProperty Bound { get; }

    public bool Exclusive { get; }
  }
}
