// Part of the stand-in for the host framework.
namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    /// <summary>A path of a file, for the file service.</summary>
    public class FilePath
    {
        private FilePath(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public static FilePath CreateFilePath(FileServiceStrategy strategy, string path) => new FilePath(path);

        public override string ToString() => Path;
    }
}
