using Siemens.Automation.FrameApplication;

namespace Siemens.Welrator.Tech.Framework.Editor
{
  /// <summary>
  /// Served by a domain class that wants to adjust the editor's views: called for each view
  /// created, then once when all views of the editor exist.
  /// </summary>
  public interface ITfpViewHook
  {
    void OnViewCreate(IView view);

    void OnAllViewCreationFinished(IEditorFrameGroup editorFrameGroup);
  }
}
