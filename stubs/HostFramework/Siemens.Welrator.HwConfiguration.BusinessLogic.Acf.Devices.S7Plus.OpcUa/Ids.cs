// Part of the stand-in for the host framework.

using System;
namespace Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa
{
    public class Ids
    {
        public static dynamic omasetOMSSecurityIfaceGlobal { get; set; }
        public static dynamic omasetOPCUA_INVOKE_STRUCTURE { get; set; }
        public static dynamic omasetRoot { get; set; }
        public static dynamic omasetRootContainer { get; set; }
        public static dynamic omasetServerInterface { get; set; }
        public static dynamic omasetWriterModelInfoBaseAttribs { get; set; }
    }
}
