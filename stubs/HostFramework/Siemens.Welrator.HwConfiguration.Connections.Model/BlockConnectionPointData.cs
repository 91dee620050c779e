// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;

namespace Siemens.Welrator.HwConfiguration.Connections.Model
{
    /// <summary>The object type of a connection point of a block; its relation Conn2RemoteTargets links it to the partner targets.</summary>
    public class BlockConnectionPointData
    {
        public static readonly string FullName = typeof(BlockConnectionPointData).FullName;

        public const RelationId Conn2RemoteTargets = (RelationId)301;

        public static readonly TypeId TypeId = new TypeId("Siemens.Welrator.HwConfiguration.Connections.Model.BlockConnectionPointData");

        public static readonly RelationId Conn2Conn = (RelationId)136;
        public static readonly RelationId Target = (RelationId)135;
        public static readonly RelationId Conn2Nodes = (RelationId)132;

        public static readonly RelationId Conn1Nodes = (RelationId)131;
    }
}
