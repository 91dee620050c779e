// Part of the stand-in for the host framework.

namespace Siemens.Automation.DomainServices
{
    public interface IDomainServiceProcessState
    {
    }
}
