// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    /// <summary>The parameter of a call a button acts on, with its menu entry.</summary>
    public interface IEditorOpenCmdRelatedObjectInfo
    {
        string GetParamName();
        int GetMenuItemPosition();
        MultiLanguageString GetMenuItemLabel();
        MultiLanguageString GetMenuItemHelpEntry();
    }
}
