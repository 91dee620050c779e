// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Model
{
    public static class NodeData
    {
        public static readonly RelationId Subnet = (RelationId)101;
        public static class InRelations
        {
            public static readonly RelationId DeviceItemNodes = (RelationId)104;
        }
        public static readonly RelationId DeviceItem = (RelationId)102;
        public static readonly RelationId Parent = (RelationId)103;
    }
}
