// Part of the stand-in for the host framework.
namespace Siemens.Automation.Basics.FileService
{
    /// <summary>Hands out the file service of the program.</summary>
    public static class FileServiceFacade
    {
        public static IFileService FileService { get; set; } = new LocalFileService();
    }
}
