// Part of the stand-in for the host framework.
namespace Siemens.Welrator.Lang.Model.Blocks
{
    /// <summary>The type a project file gives a technology object's data block: a technological feature.</summary>
    public class TechnologicalDataBlock : TechnologicalFeatureData
    {
    }
}
