// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PLInterface
{
    public enum BlockAttribute
    {
        Optimized,

        VisibilityOnHmi,

        WriteProtection,
        IsOptimized,
        IsKnowHowProtected
    }
}
