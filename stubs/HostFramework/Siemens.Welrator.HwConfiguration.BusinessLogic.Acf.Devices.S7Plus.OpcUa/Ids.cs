// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.BusinessLogic.Acf.Devices.S7Plus.OpcUa
{
    public class Ids
    {
        // The objects an upload sets up in its session first (their numbers are the stand-in's own).
        public static class omasetOMSSecurityIfaceGlobal
        {
            public const uint omaidOMSSAFE_IF = 9001;
        }

        public static class omasetOPCUA_INVOKE_STRUCTURE
        {
            public const uint omaidOPCUA_SERVERINTERFACE_GLOBAL = 9002;
        }

        public static class omasetRoot
        {
            public const uint omaidOPCUA_INVOKE_STRUCTURE = 9003;
        }

        public static class omasetRootContainer
        {
            public const uint omaidOMSSECURITY_IFACE = 9004;
        }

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
