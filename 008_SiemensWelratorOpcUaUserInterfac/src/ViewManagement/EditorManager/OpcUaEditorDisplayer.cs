/*
 * Makes the editor displayer creatable with a public constructor passing the view id
 * OpcUaEditorView, and exposes its full type name as DlcId.
 */
using Siemens.Automation.Basics;

namespace Siemens.Welrator.OpcUa.UserInterface.ViewManagement.EditorManager
{
    internal class OpcUaEditorDisplayer : EditorDisplayer
    {
        public OpcUaEditorDisplayer()
            : base("OpcUaEditorView")
        {
        }

        public static string DlcId { get; } = "Siemens.Welrator.OpcUa.UserInterface.ViewManagement.EditorManager.OpcUaEditorDisplayer";
    }
}
