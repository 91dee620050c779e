/*
 * Maps an editor-open command ID to a new editor info for the given core object, and any unknown
 * ID yields null.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.TmBase.Editor;

namespace Siemens.Welrator.Tech.TechModules.SSIENC.Editor
{
  internal class EditorInfoProvider : IEditorInfoProvider
  {
    public IEditorInfo CreateEditorInfo(string commandId, ICoreObject coreObject)
    {
      switch (commandId)
      {
        case "Tech.Editor.Configuration.Open":
          return new ConfigurationEditorInfo(coreObject);
        case "Tech.Editor.Commissioning.Open":
          return new CommissioningEditorInfo(coreObject);
        case "Tech.Editor.Diagnostics.Open":
          return new DiagnosticsEditorInfo(coreObject);
      }
      // Callers must handle null for any command ID not matched above.
      return null;
    }
  }
}
