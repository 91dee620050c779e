// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    /// <summary>A button the instruction's property page shows beside a parameter of a call, and its command.</summary>
    public interface IEditorOpenCmdInfo
    {
        bool CanInvokeButtonCommand(string parameterName, ICoreObject currentRelatedObject);
        string GetButtonAccessibleName();
        Bitmap GetButtonDisabledBitmap();
        Bitmap GetButtonEnabledBitmap();
        Bitmap GetButtonHoveredBitmap();
        MultiLanguageString GetButtonLabelText();
        int GetButtonPosition();
        Bitmap GetButtonPressedBitmap();
        MultiLanguageString GetButtonTooltipCascadedText();
        MultiLanguageString GetButtonTooltipText();
        List<IEditorOpenCmdRelatedObjectInfo> GetRelatedObjects();
        CommandResult InvokeButtonCommand(ICoreObject currentRelatedObject);
    }
}
