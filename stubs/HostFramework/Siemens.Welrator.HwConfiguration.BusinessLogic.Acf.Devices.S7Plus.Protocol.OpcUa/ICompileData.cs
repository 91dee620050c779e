// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.Protocol.OpcUa
{
    public interface ICompileData
    {
    }
}
