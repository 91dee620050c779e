// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    public static class NodeType
    {
        /// <summary>Node types of interfaces, as the NodeType attribute of a node gives them.</summary>
        public const int DpmMasterNode = 4;
    }
}
