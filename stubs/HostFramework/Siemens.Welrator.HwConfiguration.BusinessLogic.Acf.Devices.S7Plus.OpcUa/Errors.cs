// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa
{
    public class Errors
    {
        public static dynamic omaerrALREADYEXISTS { get; set; }
    }
}
