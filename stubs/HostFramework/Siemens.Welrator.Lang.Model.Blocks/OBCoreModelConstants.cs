// Part of the stand-in for the host framework.
namespace Siemens.Welrator.Lang.Model.Blocks
{
    /// <summary>Type names of the block model, as constants for attributes.</summary>
    public static class OBCoreModelConstants
    {
        public const string TechnologicalFeatureFullName = TechnologicalFeatureData.FullName;
    }
}
