// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Connections.Block.TCON_IP_V4
{
    public enum ProgrammingLanguage
    {
        DB
    }
}
