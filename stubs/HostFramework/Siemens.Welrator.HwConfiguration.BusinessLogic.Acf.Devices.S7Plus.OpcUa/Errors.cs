// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa
{
    public class Errors
    {
        /// <summary>The object to create is there already.</summary>
        public const int omaerrALREADYEXISTS = 4;
    }
}
