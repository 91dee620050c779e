// Part of the stand-in for the host framework.
using System.IO.Compression;
using System.IO;

namespace Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa
{
    public class ZlibDeflateStream : DeflateStream
    {

        public ZlibDeflateStream(Stream stream, CompressionMode mode, bool leaveOpen)
            : base(stream, mode, leaveOpen)
        {
        }
    }
}
