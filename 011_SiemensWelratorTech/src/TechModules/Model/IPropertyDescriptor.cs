using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.Tech.TechModules.Model
{
  /// <summary>
  /// Describes a property without an instance; GetService allows optional extra features.
  /// </summary>
  internal interface IPropertyDescriptor : IServiceProvider
  {
    string Name { get; }

    /// <summary>
    /// BaseName equals name for objects without an index.
    /// E.g. for a property 'Input[1]' BaseName will be 'Input'
    /// </summary>
    string BaseName { get; }

    /// <summary>
    /// Localized Display name.
    /// To prevent copy/paste of the same property with different name, 
    /// it is suggested to reuse single properties by using the 'Name' with placeholders.
    /// </summary>
    MultiLanguageString DisplayName { get; }

    /// <summary>
    /// Unit of measure for the Display value property 
    /// </summary>
    MultiLanguageString Unit { get; }

    /// <summary>
    /// Gets or sets a value indicating whether the property is browsable.
    /// </summary>
    bool? Browsable { get; }

    /// <summary>
    /// Gets or sets a value indicating whether the property is writable. This property is only
    /// used, if this is not overridden in the derived class.
    /// </summary>
    bool? Enable { get; }

    /// <summary>
    /// Gets or sets a value indicating whether the property is readonly
    /// </summary>
    bool? ReadOnly { get; }

    /// <summary>
    /// Optional function to provide a function to check vor value change conditions of the adapter
    /// </summary>
    Func<object, bool> ChangeCondition { get; }

    /// <summary>
    /// Optional function to get notification if the value has been changed
    /// </summary>
    Action<IPropertyAdapter> OnValueChanged { get; }

    /// <summary>
    /// Optional dependency information for this display value
    /// </summary>
    IEnumerable<IDependencyInfo> Dependencies { get; }
  }
}
