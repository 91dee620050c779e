// Part of the stand-in for the host framework.

namespace Siemens.Automation.DomainModel
{
    public class TargetData
    {
    }
}
