using System;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.Tech.Framework.Property
{
  /// <summary>
  /// A property of a technology object's domain class: a name, a value, a display name, and the
  /// reasons (property parts of other properties) that make it change, with their conditions.
  /// </summary>
  public interface ITfpProperty
  {
    string Name { get; }

    object Value { get; set; }

    Type Type { get; }

    MultiLanguageString DisplayName { get; set; }

    /// <summary>
    /// Raised when the value or another part of the property changed.
    /// </summary>
    event EventHandler<TfpPropertyChangedEventArgs> Changed;

    /// <summary>
    /// A change of the given parts makes the given parts of this property change.
    /// </summary>
    ITfpProperty AddReason(TFPPs reasons, TFPPs consequences);

    /// <summary>
    /// The last added reason applies only while the condition holds.
    /// </summary>
    ITfpProperty AddCondition(Func<bool> condition);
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
}
