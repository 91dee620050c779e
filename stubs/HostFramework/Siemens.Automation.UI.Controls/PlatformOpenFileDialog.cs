// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.UI.Controls
{
    public class PlatformOpenFileDialog
    {
        public string Filter { get; set; }
        public int FilterIndex { get; set; }
        public bool CheckFileExists { get; set; }
        public bool CheckPathExists { get; set; }
        public dynamic InitialDirectory { get; set; }
        public dynamic ShowDialog(params object[] args) { return null; }
        public dynamic FileName { get; set; }
    }
}
