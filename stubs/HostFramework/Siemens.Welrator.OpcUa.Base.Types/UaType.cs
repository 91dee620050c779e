// Part of the stand-in for the host framework.
namespace Siemens.Welrator.OpcUa.Base.Types
{
    /// <summary>A type node: its super type and whether it is abstract.</summary>
    public class UaType : UaNode
    {
        public NodeId SuperNodeId { get; set; }

        public bool IsAbstract { get; set; }
    }
}
