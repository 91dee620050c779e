// Part of the stand-in for the host framework.

namespace Siemens.Automation.DomainServices
{
    public interface IDomainGridObjectFactory
    {
        dynamic GetRootItems(params object[] args);
    }
}
