// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Welrator.Lang.Model.Blocks
{
    /// <summary>The core-object type of a technology object's data block read from an online controller.</summary>
    public static class OnlineTechnologicalDataBlockData
    {
        public const string FullName = "OnlineTechnologicalDataBlockData";

        public static TypeId TypeId => TypeId.Of(FullName);
    }
}
