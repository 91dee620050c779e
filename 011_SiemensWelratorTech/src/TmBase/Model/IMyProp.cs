#region Using directives

using System;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;

#endregion

namespace Siemens.Welrator.Tech.TmBase.Model
{
  /// <summary>
  /// Interface for a tech specific property
  /// </summary>
  internal interface IMyProp
  {
    /// <summary>
    /// Name of the property
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Get or set the value
    /// </summary>
    object Value { get; set; } // null allowed for 'Enum'

    /// <summary>
    /// Method to set the value with extra parameters
    /// </summary>
    /// <param name="newValue">The new st value.</param>
    void SetValue(object newValue);

    /// <summary>
    /// Method to check if value can be setted
    /// </summary>
    bool CanSet(object newValue);

    /// <summary>
    /// Label of the property, this is a localized display name. For the value unit, use <see cref="Unit"/>
    /// </summary>
    string Label { get; }

    /// <summary>
    /// Gets the unit.
    /// </summary>
    string Unit { get; }

    /// <summary>
    /// Gets the help ID.
    /// </summary>
    int HelpID { get; }

    /// <summary>
    /// Readonly case: IsRuntime and IsDefaultValue only influence CanSet
    /// </summary>
    bool ReadOnly { get; }

    /// <summary>
    /// Enable property case
    /// </summary>
    bool Enable { get; }

    /// <summary>
    /// Visible property case
    /// </summary>
    bool Visible { get; }

    /// <summary>
    /// Type of the property
    /// </summary>
    Type Type { get; }

    /// <summary>
    /// Default value of the property
    /// </summary>
    object DefaultValue { get; }

    /// <summary>
    /// Returns true if the property is in online mode, false otherwise
    /// </summary>
    bool IsOnline { get; }

    /// <summary>
    /// Event Handler for any change
    /// </summary>
    event EventHandler<PropertyChangedEventArgs> Changed;
  }
}
