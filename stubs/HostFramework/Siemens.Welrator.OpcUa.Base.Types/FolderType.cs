// Part of the stand-in for the host framework.

namespace Siemens.Welrator.OpcUa.Base.Types
{
    public class FolderType
    {
        public static dynamic Server { get; set; }
        public static dynamic ServerInterfaces { get; set; }
    }
}
