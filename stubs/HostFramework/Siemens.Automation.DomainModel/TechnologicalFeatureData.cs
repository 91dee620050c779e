// Part of the stand-in for the host framework.
namespace Siemens.Automation.DomainModel
{
    /// <summary>The type of the technology objects (a technological data block is one).</summary>
    public static class TechnologicalFeatureData
    {
        public const string FullName = "TechnologicalDataBlock";
    }
}
