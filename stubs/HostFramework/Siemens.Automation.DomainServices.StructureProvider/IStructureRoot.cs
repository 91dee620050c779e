// Part of the stand-in for the host framework.

namespace Siemens.Automation.DomainServices.StructureProvider
{
    public interface IStructureRoot : IStructureItem
    {
        dynamic Name { get; set; }
    }
}
