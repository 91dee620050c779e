// Part of the stand-in for the host framework.

using System;
namespace Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa
{
    public class Errors
    {
        public static dynamic omaerrALREADYEXISTS { get; set; }
    }
}
