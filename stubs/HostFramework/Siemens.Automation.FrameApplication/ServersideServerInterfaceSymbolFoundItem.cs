// Part of the stand-in for the host framework.

namespace Siemens.Automation.FrameApplication
{
    /// <summary>A symbol found on the server side for a server interface: the name of its node.</summary>
    public class ServersideServerInterfaceSymbolFoundItem
    {
        public string NodeName { get; set; }
    }
}
