// Part of the stand-in for the host framework.

namespace Siemens.Automation.DomainServices.FolderService
{
    public interface IFolderService
    {
        dynamic GetAppropriateFolder(params object[] args);
    }
}
