// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public static class HWObjectData
    {
        /// <summary>The relation of a hardware object to its elements: the objects below it.</summary>
        public static readonly RelationId Elements = GeneratedCodeHelper.CreateRelationId(113, RelationKind.Children);
    }
}
