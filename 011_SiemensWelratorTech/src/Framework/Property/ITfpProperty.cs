using System;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.Tech.Framework.Domain;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// A property of a technology object's domain class: a value with its label, tooltip, unit,
  /// limits, enable and read-only state, and the dependencies that recalculate it.
  /// </summary>
  public interface ITfpProperty : IPropertyAdapter
  {
    /// <summary>The name without the aspect suffix (for example without "?Configuration").</summary>
    string BaseName { get; }

    DomainClass Owner { get; }

    Type ValueType { get; }

    object Value { get; set; }

    object ValueBeforeUpdate { get; }

    bool HasValue { get; }

    bool HasValueBeforeUpdate { get; }

    bool HasError { get; }

    /// <summary>True while the update pass that this property's own change started runs.</summary>
    bool IsChangeInitiator { get; }

    bool ForceUsage { get; set; }

    bool IsExlListRelevant { get; set; }

    MultiLanguageString DisplayName { get; set; }

    IToolTipServiceProvider ToolTip { get; set; }

    MultiLanguageString DisplayUnitText { get; }

    Derivation ReadOnlyIfMonitoringDerivations { get; set; }

    IEnumPropertyData EnumerationData { get; set; }

    Func<object> ValueCalculator { get; set; }

    Func<object> GuiValueCalculator { get; set; }

    Func<bool> EnableCalculator { get; set; }

    Func<bool> ReadOnlyCalculator { get; set; }

    Func<MultiLanguageString> DisplayUnitTextCalculator { get; set; }

    /// <summary>Limits the value to the values of two other properties; null leaves that side open.</summary>
    void SetLimits(ITfpProperty lowerLimit, ITfpProperty upperLimit, bool lowerExclusive, bool upperExclusive);

    /// <summary>Limits the value to the values of two other properties, both limits included.</summary>
    void SetLimits(ITfpProperty lowerLimit, ITfpProperty upperLimit);

    void SetLowerLimit(ITfpProperty lowerLimit);

    void SetLowerLimit(ITfpProperty lowerLimit, bool useLessEqual);

    Limit LowerLimit { get; set; }

    Limit UpperLimit { get; set; }

    /// <summary>The limit the value exceeds; null while it lies within its limits.</summary>
    Limit ExceededLimit { get; }

    /// <summary>Gives the error text of the current value; null when there is none.</summary>
    Func<IErrorInfo> ErrorInfoCalculator { get; set; }

    /// <summary>Set when a recalculation is to store its value even if it did not change.</summary>
    bool ForceUpdateValue { get; set; }

    /// <summary>True when the property shows its online value while the object is monitored.</summary>
    bool ShowOnlineState { get; set; }

    /// <summary>The name scripting uses for the property.</summary>
    string NameInOpenness { get; set; }

    /// <summary>The value as text (numbers in the invariant culture).</summary>
    string ValueString();

    /// <summary>The value, or the given default when there is none or it has another type.</summary>
    TOut ValueOrDefault<TOut>(TOut defaultValue);

    /// <summary>The value before the running update pass, or the default of TOut.</summary>
    TOut ValueBeforeUpdateOrDefault<TOut>();

    /// <summary>Recalculates this property when the source changes.</summary>
    CalcDependency CreateCalcDepTo(ITfpProperty source);

    /// <summary>Calculates this property after the source within an update pass.</summary>
    CalcDependency CreateOrderDepTo(ITfpProperty source);

    void AddService(Type serviceType, object service);

    IPropertyAdapter GetPropertyAdapter(TfpPropertyAspect aspect);

    Unit.PhysicalUnit DisplayUnit { get; set; }

    /// <summary>The name the value is kept under in the object's data.</summary>
    string PersistentName { get; }

    void SetUpperLimit(ITfpProperty upperLimit);
  }
}
