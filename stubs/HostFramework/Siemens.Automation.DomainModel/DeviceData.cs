// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Automation.DomainModel
{
    public static class DeviceData
    {        public static readonly RelationId LogicalElements = (RelationId)153;
        public static readonly RelationId Elements = (RelationId)152;

        public static readonly RelationId DeviceItems = GeneratedCodeHelper.CreateRelationId(105, RelationKind.Children);

        public static readonly string FullName = "Siemens.Welrator.HwConfiguration.Model.DeviceData";
    }
}
