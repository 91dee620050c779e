using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>
    /// An editor-open entry of the property page that opens no editor: the communication instructions
    /// have no configuration or diagnostic editor of their own, so the entry only names the page.
    /// </summary>
    internal class DummyEditorOpenCmdInfo : IEditorOpenCmdInfo
    {
        public DummyEditorOpenCmdInfo(int priority, string name, IWorkingContext workingContext, ICoreObject target, EditorSupportBase editorSupport)
        {
            Priority = priority;
            Name = name;
            WorkingContext = workingContext;
            Target = target;
            EditorSupport = editorSupport;
        }

        public int Priority { get; }

        public string Name { get; }

        public IWorkingContext WorkingContext { get; }

        public ICoreObject Target { get; }

        public EditorSupportBase EditorSupport { get; }

        /// <summary>Never enabled: there is no editor to open.</summary>
        public bool IsEnabled => false;

        public void Execute()
        {
        }
    }
}
