// Part of the stand-in for the host framework.

namespace Siemens.Automation.XRef.Data
{
    public interface IDetailedDisplayInformation
    {
    }
}
