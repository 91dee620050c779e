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
  public interface ITfpProperty : IServiceProvider
  {
    /// <summary>The name the property is published under.</summary>
    string PropertyName { get; }

    /// <summary>The name without the aspect suffix (for example without "?Configuration").</summary>
    string BaseName { get; }

    DomainClass Owner { get; }

    Type ValueType { get; }

    object Value { get; set; }

    object ValueBeforeUpdate { get; }

    bool HasValue { get; }

    bool HasValueBeforeUpdate { get; }

    bool HasError { get; }

    bool Enable { get; }

    bool ReadOnly { get; }

    /// <summary>True while the update pass that this property's own change started runs.</summary>
    bool IsChangeInitiator { get; }

    bool ForceUsage { get; set; }

    bool IsExlListRelevant { get; set; }

    MultiLanguageString DisplayName { get; set; }

    UI.ToolTip ToolTip { get; set; }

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

    /// <summary>Recalculates this property when the source changes.</summary>
    CalcDependency CreateCalcDepTo(ITfpProperty source);

    /// <summary>Calculates this property after the source within an update pass.</summary>
    CalcDependency CreateOrderDepTo(ITfpProperty source);

    void AddService(Type serviceType, object service);

    IPropertyAdapter GetPropertyAdapter(TfpPropertyAspect aspect);

    /// <summary>Raised when the value or the state of the property changed.</summary>
    event EventHandler Changed;

    Unit.PhysicalUnit DisplayUnit { get; set; }

    string PersistentName { get; }

    object PropertyValue { get; set; }

    void SetLimits(ITfpProperty lowerLimit, ITfpProperty upperLimit);

    void SetLowerLimit(ITfpProperty lowerLimit);

    void SetUpperLimit(ITfpProperty upperLimit);
  }
}
