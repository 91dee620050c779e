// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls
{
    public enum LED_Types
    {
        Normal,
        Status,
        Info,
        Warning,
        Error,
        Diagnostics,
        LED_Bool,
        LED_Status,
        Blue,
        ERROR,
        Green,
        Horizontal,
        Red,
        Sync,
        Yellow
    }
}
