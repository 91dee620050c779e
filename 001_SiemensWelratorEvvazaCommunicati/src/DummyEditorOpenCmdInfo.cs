using System.Collections.Generic;
using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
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

        public int GetButtonPosition() => Priority;

        public Bitmap GetButtonEnabledBitmap() => null;

        public Bitmap GetButtonDisabledBitmap() => null;

        public Bitmap GetButtonHoveredBitmap() => null;

        public Bitmap GetButtonPressedBitmap() => null;

        public MultiLanguageString GetButtonLabelText() => new MultiLanguageString(Name);

        public MultiLanguageString GetButtonTooltipText() => new MultiLanguageString(Name);

        public MultiLanguageString GetButtonTooltipCascadedText() => new MultiLanguageString(Name);

        public string GetButtonAccessibleName() => Name;

        /// <summary>Never: there is no editor to open.</summary>
        public bool CanInvokeButtonCommand(string parameterName, ICoreObject currentRelatedObject) => IsEnabled;

        public CommandResult InvokeButtonCommand(ICoreObject currentRelatedObject) => new CommandResult(CommandReturnCodes.OK_NotHandled);

        public List<IEditorOpenCmdRelatedObjectInfo> GetRelatedObjects() => new List<IEditorOpenCmdRelatedObjectInfo>();
    }
}
