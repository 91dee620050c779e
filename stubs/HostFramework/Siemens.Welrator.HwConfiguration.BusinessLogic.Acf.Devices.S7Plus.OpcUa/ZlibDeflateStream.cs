// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa
{
    public class ZlibDeflateStream
    {
        public ZlibDeflateStream()
        {
        }

        public ZlibDeflateStream(params object[] args)
        {
        }
        public dynamic Write(params object[] args) => null;
    }
}
