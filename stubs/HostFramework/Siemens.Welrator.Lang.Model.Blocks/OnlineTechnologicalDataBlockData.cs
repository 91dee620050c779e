// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.Model.Blocks
{
    /// <summary>The type of a technology object as read from the controller.</summary>
    public static class OnlineTechnologicalDataBlockData
    {
        public const string FullName = "OnlineTechnologicalDataBlock";

        public static Siemens.Automation.ObjectFrame.Meta.TypeId TypeId => Siemens.Automation.ObjectFrame.Meta.TypeId.Of(FullName);
    }
}
