// Part of the stand-in for the host framework.
using System.Collections.Generic;
using System.Drawing;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface IEditorOpenCmdInfo
    {

        int GetButtonPosition();

        Bitmap GetButtonEnabledBitmap();

        Bitmap GetButtonDisabledBitmap();

        Bitmap GetButtonHoveredBitmap();

        Bitmap GetButtonPressedBitmap();

        MultiLanguageString GetButtonLabelText();

        MultiLanguageString GetButtonTooltipText();

        bool CanInvokeButtonCommand(string parameterName, ICoreObject currentRelatedObject);

        CommandResult InvokeButtonCommand(ICoreObject currentRelatedObject);

        string GetButtonAccessibleName();

        MultiLanguageString GetButtonTooltipCascadedText();

        List<IEditorOpenCmdRelatedObjectInfo> GetRelatedObjects();
    }
}
