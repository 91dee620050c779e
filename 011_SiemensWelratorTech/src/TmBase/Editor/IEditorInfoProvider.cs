using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Tech.TmBase.Editor
{
  /// <summary>
  /// Factory for objects implementing the IEditorInfo interface
  /// </summary>
  public interface IEditorInfoProvider
  {
    /// <summary>
    /// <para>Creates an object implementing IEditorInfo</para>
    /// </summary>
    /// <param name="commandId">The command ID triggering the provider.</param>
    /// <param name="coreObject">Tech core object of the editor.</param>
    /// <returns>an implementation for IEditorInfo</returns>
    IEditorInfo CreateEditorInfo(string commandId, ICoreObject coreObject);
  }
}
