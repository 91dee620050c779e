using System.Collections.Generic;
using Siemens.Automation.Basics.DataBinding;

namespace Siemens.Welrator.Tech.TmBase.Editor
{
  /// <summary>
  /// Provides data for the tech editor.
  /// </summary>
  public interface IEditorInfo
  {
    /// <summary>
    /// Gets the IDs of the views supported by the editor.
    /// </summary>
    /// <value>The supported view IDs.</value>
    IEnumerable<string> ViewIDs { get; }

    /// <summary>
    /// Gets the property container with the offline data to be edited in the offline editor.
    /// </summary>
    /// <value>The configuration properties.</value>
    IPropertyContainer OfflineProperties { get; }

    /// <summary>
    /// Gets the property container with the online data to be edited in the online editor.
    /// </summary>
    /// <value>The commissioning properties.</value>
    IPropertyContainer OnlineProperties { get; }

    /// <summary>
    /// Determines, if the offline data may be modified ( e.g. S7-Plugin always returns 'true',
    /// TM- Interface - plugin may return 'true' or false, depending on generic data present ) 
    /// </summary>
    bool CanModifyOfflineData { get; }
  }
}
