// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Security.AccessControl
{
    public interface IPlatformServiceContainer
    {
        object GetService(string serviceId);
    }
}
