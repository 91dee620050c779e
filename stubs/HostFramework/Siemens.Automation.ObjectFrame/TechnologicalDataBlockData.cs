// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame
{
    public static class TechnologicalDataBlockData
    {
        public const string TypeId = "TechnologicalDataBlock";
        public const string FullName = "TechnologicalDataBlock";
    }
}
