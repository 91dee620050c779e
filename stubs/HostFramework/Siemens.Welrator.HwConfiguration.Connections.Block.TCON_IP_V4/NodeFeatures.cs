// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Connections.Block.TCON_IP_V4
{
    [System.Flags]
    public enum NodeFeatures
    {
        Interface_Invisible = 1,
        Interface_S7Communication_Supported = 2
    }
}
