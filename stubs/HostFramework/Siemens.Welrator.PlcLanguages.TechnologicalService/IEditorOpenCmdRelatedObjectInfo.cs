// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.Basics;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface IEditorOpenCmdRelatedObjectInfo
    {
        string GetParamName();
        int GetMenuItemPosition();
        MultiLanguageString GetMenuItemLabel();
        MultiLanguageString GetMenuItemHelpEntry();
    }
}
