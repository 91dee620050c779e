// Part of the stand-in for the host framework.
using System;
using System.IO;
using Siemens.Automation.UI.Controls.PropertyViewControl;

namespace Siemens.Automation.Basics.FileService
{
    /// <summary>Files of the program folder; paths like ".\Meta\x.xml" are read relative to it.</summary>
    public class LocalFileService : IFileService
    {
        public bool ExistsFile(FilePath path) => path != null && File.Exists(FullPath(path.Path));

        public PlatformStream OpenFile(string path) => new PlatformStream(File.ReadAllBytes(FullPath(path)));

        private static string FullPath(string path)
        {
            string relative = (path ?? string.Empty).Replace('\\', Path.DirectorySeparatorChar).TrimStart('.', Path.DirectorySeparatorChar);
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relative);
        }

        public dynamic OpenFile(object p0) => default;

        public bool ExistsFile(object p0) => default;
    }
}
