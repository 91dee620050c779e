using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Tech.TmBase.Editor
{
  /// <summary>
  /// View payload interface.
  /// </summary>
  public interface IViewPayload
  {
    /// <summary>
    /// Gets the CoreObject.
    /// </summary>
    /// <value>The technology object.</value>
    ICoreObject CoreObject { get; }

    /// <summary>
    /// Gets the data database binding object.
    /// </summary>
    /// <value>The database object.</value>
    IPropertyContainer PropertyContainer { get; }

    /// <summary>
    /// Gets a value indicating whether this instance is online mode.
    /// </summary>
    /// <value><c>true</c> if this instance is online mode; otherwise, <c>false</c>.</value>
    bool IsOnline { get; }
  }
}
