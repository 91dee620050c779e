// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainModel
{
    /// <summary>The type of a technology object as read from the controller.</summary>
    public static class OnlineTechnologicalDataBlockData
    {
        public const string FullName = "OnlineTechnologicalDataBlock";

        public static readonly ObjectTypeId TypeId = new ObjectTypeId(FullName);
    }
}
