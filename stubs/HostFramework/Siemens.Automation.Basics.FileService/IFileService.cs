// Part of the stand-in for the host framework.
using Siemens.Automation.UI.Controls.PropertyViewControl;

namespace Siemens.Automation.Basics.FileService
{
    public interface IFileService
    {
        bool ExistsFile(object p0);
        dynamic OpenFile(object p0);

        bool ExistsFile(FilePath path);

        PlatformStream OpenFile(string path);
    }
}
