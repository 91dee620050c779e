// Part of the stand-in for the host framework.

using System;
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
