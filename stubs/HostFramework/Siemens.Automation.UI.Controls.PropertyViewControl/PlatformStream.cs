// Part of the stand-in for the host framework.
using System.IO;

namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    /// <summary>The content of a file of the file service.</summary>
    public class PlatformStream : MemoryStream
    {
        public PlatformStream(byte[] content)
            : base(content)
        {
        }
    }
}
