// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainModel
{
    /// <summary>The object type of a controller target.</summary>
    public class ControllerTargetData : TargetData
    {
        public static readonly string FullName = typeof(ControllerTargetData).FullName;

        public const RelationId Target = (RelationId)1;
    }
}
