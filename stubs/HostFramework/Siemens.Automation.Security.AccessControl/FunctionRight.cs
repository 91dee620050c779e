// Part of the stand-in for the host framework.

namespace Siemens.Automation.Security.AccessControl
{
    public enum FunctionRight
    {
        SubG_ConfigOnline,
        SubG_ConfigOnlineForMonitoringAndModification,
        FunctionOperationRightChangeValue,
        FunctionRightDownloadToTarget
    }
}
