#region Using directives

using System;

#endregion

namespace Siemens.Welrator.Tech.TmBase.Model
{
  /// <summary>
  /// The property interface
  /// </summary>
  internal interface ITfProperty
  {
    /// <summary>
    /// Property name
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Get or set the value
    /// </summary>
    object Value { get; set; }

    /// <summary>
    /// Get the default value
    /// </summary>
    object DefaultValue { get; }

    /// <summary>
    /// True if the property is a read only one
    /// </summary>
    bool ReadOnly { get; }

    /// <summary>
    /// Property type
    /// </summary>
    Type Type { get; }

    /// <summary>
    /// Event handler for value changed event
    /// </summary>
    event EventHandler<EventArgs> ValueChanged;
  }
}
