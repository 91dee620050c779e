// Part of the stand-in for the host framework.
using System.IO;
using System.IO.Compression;

namespace Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa
{
    /// <summary>Compresses or decompresses a stream (deflate).</summary>
    public class ZlibDeflateStream : DeflateStream
    {
        public ZlibDeflateStream(Stream stream, CompressionMode mode, bool leaveOpen)
            : base(stream, mode, leaveOpen)
        {
        }
    }
}
