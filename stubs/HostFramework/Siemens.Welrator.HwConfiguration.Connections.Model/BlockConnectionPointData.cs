// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Connections.Model
{
    /// <summary>The object type of a connection point of a block; its relation Conn2RemoteTargets links it to the partner targets.</summary>
    public class BlockConnectionPointData
    {
        public static readonly string FullName = typeof(BlockConnectionPointData).FullName;

        public const RelationId Conn2RemoteTargets = (RelationId)301;
    }
}
