/*
 * Maps editor-open command IDs to EditorInfo instances. Only the Configuration editor may modify
 * offline data, while Commissioning and Diagnostics get false. Any other command ID returns null.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Tech.TmBase.Editor;

namespace Siemens.Welrator.Tech.TechModules.HSC1500.Editor
{
	internal class EditorInfoProvider : IEditorInfoProvider
	{
		public IEditorInfo CreateEditorInfo(string commandId, ICoreObject coreObject)
		{
			switch (commandId)
			{
				case "Tech.Editor.Configuration.Open":
					return new EditorInfo(coreObject, "Configuration", true);
				case "Tech.Editor.Commissioning.Open":
					return new EditorInfo(coreObject, "Commissioning", false);
				case "Tech.Editor.Diagnostics.Open":
					return new EditorInfo(coreObject, "Diagnostics", false);
				default:
					return null;
			}
		}
	}
}
