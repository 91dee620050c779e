// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Welrator.Lang.Model.Blocks
{
    /// <summary>The core-object type of a technology object's data block (type name "TechnologicalFeatureData").</summary>
    public class TechnologicalFeatureData
    {
        public const string FullName = "TechnologicalFeatureData";

        public static TypeId TypeId => TypeId.Of(FullName);
    }
}
