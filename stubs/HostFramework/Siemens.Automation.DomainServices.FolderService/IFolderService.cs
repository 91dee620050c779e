// Part of the stand-in for the host framework.

using System;
namespace Siemens.Automation.DomainServices.FolderService
{
    public interface IFolderService
    {
        dynamic GetAppropriateFolder(params object[] args);
    }
}
