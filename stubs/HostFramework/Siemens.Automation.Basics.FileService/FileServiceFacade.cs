// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.FileService
{
    public static class FileServiceFacade
    {
        public static IFileService FileService { get; set; } = new LocalFileService();
    }
}
