/*
 * Serializable record of a client's change to a node; equality and hashing use only change id,
 * value and node id, so identical changes from different clients match.
 */
using System;
using System.Runtime.Serialization;

namespace Siemens.Welrator.OpcUa.BusinessLogic.ClientNodeSetChange.Implementation
{
    [DataContract]
    public class ChangeJournalItem : IEquatable<ChangeJournalItem>
    {
        [DataMember]
        public string ClientName { get; set; }
        [DataMember]
        public string ChangeId { get; set; }
        [DataMember]
        public string ChangeValue { get; set; } 
        [DataMember]
        public string NodeId { get; set; }

        /// <summary>
        /// Ordinal string comparison, where two nulls count as equal; a null other gives false.
        /// </summary>
        public bool Equals(ChangeJournalItem other)
        {
            return other != null && 
                string.Equals(this.ChangeId, other.ChangeId) && 
                string.Equals(this.ChangeValue, other.ChangeValue) &&
                string.Equals(this.NodeId, other.NodeId);
        }

        public override bool Equals(object obj)
        {
            // Anything not a ChangeJournalItem casts to null, giving false.
            return Equals(obj as ChangeJournalItem);
        }

        public override int GetHashCode()
        {
            // Multiplication overflow wraps instead of throwing; null fields hash as 0.
            unchecked
            {
                return ((ChangeId != null ? ChangeId.GetHashCode() : 0) * 397 ^
                       (ChangeValue != null ? ChangeValue.GetHashCode() : 0)) * 13 ^
                       (NodeId != null ? NodeId.GetHashCode() : 0);
            }
        }
    }
}
