// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Automation.UI.Controls
{
    public enum TextBoxEditorStyle
    {
        Normal,
        ReadOnlyWithButton,
        None
    }
}
