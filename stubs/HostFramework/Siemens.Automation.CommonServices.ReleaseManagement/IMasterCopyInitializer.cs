// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices.ReleaseManagement
{
    public interface IMasterCopyInitializer
    {
        dynamic SetBitmapImage(params object[] args);
        dynamic SetName(params object[] args);
        dynamic SetResourceImage(params object[] args);
    }
}
