// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa
{
    public class Ids
    {
        public static dynamic omasetOMSSecurityIfaceGlobal { get; set; }
        public static dynamic omasetOPCUA_INVOKE_STRUCTURE { get; set; }
        public static dynamic omasetRoot { get; set; }
        public static dynamic omasetRootContainer { get; set; }

        /// <summary>The container of the server interfaces on the controller (the OPC UA add-on the download fills).</summary>
        public static class omasetServerInterface
        {
            public const uint omaidOPCUA_SERVER_INTERFACE = 133;
        }

        /// <summary>The attributes of the files of a downloaded server interface, as the download writes them.</summary>
        public static class omasetWriterModelInfoBaseAttribs
        {
            public const uint omaidCONFIG_THUMBPRINT = 8425;
            public const uint omaidASM_MAIN_STRUCTURE = 8427;
            public const uint omaidOPCUA_ESDATA = 8430;
            public const uint omaidOPCUA_DATAMAPP_XML = 8432;
        }
    }
}
