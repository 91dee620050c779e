// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.Services
{
    public interface IServiceFactory
    {
    }
}
