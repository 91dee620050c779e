/*
 * Holds the identifiers that describe one tracked node: a node id, a display name, a member id, a
 * local id, a path of ids and a quoted name path. Each constructor fills a different subset of
 * these and leaves the rest at default values, 0 or null. After construction only Name, through
 * AdjustName, and the untyped Bag can change.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal class LocalDataTrackingId
    {
        /// <summary>
        /// Path-based form: MemberId is fixed at 0, and LocalId and QuotedNamePath keep their
        /// defaults of 0 and null.
        /// </summary>
        public LocalDataTrackingId(string nodeId, string name, uint[] lidPath)
        {
            NodeId = nodeId;
            LidPath = lidPath;
            this.MemberId = 0;
            Name = name;
        }

        public LocalDataTrackingId(string nodeId, string name, uint memberId)
        {
            NodeId = nodeId;
            // This form has no id path, so readers of LidPath must handle null.
            LidPath = null;
            this.MemberId = memberId;
            Name = name;
        }

        public LocalDataTrackingId(string nodeId, string name, uint memberId, uint localId, uint[] lidPath)
        {
            NodeId = nodeId;
            LidPath = lidPath;
            this.MemberId = memberId;
            LocalId = localId;
            Name = name;
        }

        public LocalDataTrackingId(string nodeId, string name, uint memberId, uint localId, uint[] lidPath, string quotedPathName)
        {
            NodeId = nodeId;
            LidPath = lidPath;
            this.MemberId = memberId;
            LocalId = localId;
            Name = name;
            QuotedNamePath = quotedPathName;
        }


        public string NodeId { get; }
        public uint LocalId { get; }
        public uint MemberId { get; }
        public uint[] LidPath { get; }
        public string Name { get; private set; }
        public string QuotedNamePath { get; }
        public void AdjustName(string newName)
        {
            Name = newName;
        }

        /// <summary>
        /// Untyped slot that any holder can read or replace; the values shown here never touch it.
        /// </summary>
        public object Bag { get; set; }
    }
}
