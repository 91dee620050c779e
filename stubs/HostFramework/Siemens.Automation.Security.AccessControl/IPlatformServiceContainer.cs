// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.Security.AccessControl
{
    public interface IPlatformServiceContainer
    {

        ICorePersistence GetService(object p0);

        object GetService(string serviceId);
    }
}
