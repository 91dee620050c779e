// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface IEditorOpenCmdInfo
    {

        int GetButtonPosition();

        System.Drawing.Bitmap GetButtonDisabledBitmap();

        System.Drawing.Bitmap GetButtonEnabledBitmap();

        System.Drawing.Bitmap GetButtonHoveredBitmap();

        System.Drawing.Bitmap GetButtonPressedBitmap();

        Siemens.Automation.Basics.MultiLanguageString GetButtonLabelText();

        Siemens.Automation.Basics.MultiLanguageString GetButtonTooltipText();

        bool CanInvokeButtonCommand(string parameterName, Siemens.Automation.ObjectFrame.ICoreObject currentRelatedObject);

        Siemens.Automation.CommonServices.CommandResult InvokeButtonCommand(Siemens.Automation.ObjectFrame.ICoreObject currentRelatedObject);
    }
}
