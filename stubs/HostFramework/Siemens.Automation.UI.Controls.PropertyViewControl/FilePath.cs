// Part of the stand-in for the host framework.

namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    public class FilePath
    {
        public static FilePath CreateFilePath(object p0, object p1) { return default(FilePath); }

        private FilePath(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public static FilePath CreateFilePath(FileServiceStrategy strategy, string path) => new FilePath(path);

        public override string ToString() => Path;
    }
}
