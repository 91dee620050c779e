// Part of the stand-in for the host framework.
using System.IO;

namespace Siemens.Automation.UI.Controls.PropertyViewControl
{
    public class PlatformStream : MemoryStream
    {

        public PlatformStream(byte[] content)
            : base(content)
        {
        }
    }
}
