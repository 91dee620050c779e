// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.Model.BasicTypes
{
    public interface IStructureTarget
    {
        Siemens.Automation.DomainServices.StructureProvider.IStructureItem TryFindStructureItem(string path);
    }
}
