// Part of the stand-in for the host framework.
using System;
using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface IEditorOpenCmdInfo
    {
        List<IEditorOpenCmdRelatedObjectInfo> GetRelatedObjects();
        CommandResult InvokeButtonCommand(ICoreObject currentRelatedObject);
        bool CanInvokeButtonCommand(string parameterName, ICoreObject currentRelatedObject);
        int GetButtonPosition();
        Bitmap GetButtonEnabledBitmap();
        Bitmap GetButtonHoveredBitmap();
        Bitmap GetButtonPressedBitmap();
        Bitmap GetButtonDisabledBitmap();
        string GetButtonAccessibleName();
        MultiLanguageString GetButtonTooltipText();
        MultiLanguageString GetButtonTooltipCascadedText();
        MultiLanguageString GetButtonLabelText();
    }
}
