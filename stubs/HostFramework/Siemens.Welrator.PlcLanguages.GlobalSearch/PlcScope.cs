// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.GlobalSearch
{
    public enum PlcScope
    {
        Unknown,
        S7_300_D7SC_S71500,
        S7_400_S71500
    }
}
