/*
 * Holds the outcome of a consistency check for one list. It maps each invalid node id to the
 * feedback code that flagged it, and it carries a flag telling whether a check has run.
 * HasInvalidNodes and InvalidNodeCount are both read from that map.
 */
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    class ConsistencyCheckList
    {
        public bool HasInvalidNodes
        {
            get { return !(m_InvalidNodes.Count == 0); }
        }

        public int InvalidNodeCount
        {
            get { return m_InvalidNodes.Count; }
        }

        public bool ConsistencyCheckExecuted { get; set; }

        public string Id { get; }

        private readonly Dictionary<string, FeedbackMessageCodes> m_InvalidNodes = new Dictionary<string, FeedbackMessageCodes>();

        public ConsistencyCheckList(string listId)
        {
            Id = listId;
        }

        /// <summary>
        /// Adding an id that is already present replaces its code instead of throwing, so each id
        /// is counted once.
        /// </summary>
        public void AddInvalidNode(string nodeId, FeedbackMessageCodes msgCode)
        {
            if (m_InvalidNodes.ContainsKey(nodeId))
            {
                m_InvalidNodes.Remove(nodeId);
            }

            m_InvalidNodes.Add(nodeId, msgCode);
        }

        public bool LookUpInvalidNode(string nodeId)
        {
            if ((m_InvalidNodes.Count == 0) || (nodeId == null))
            {
                return false;
            }

            return m_InvalidNodes.ContainsKey(nodeId);
        }

        /// <summary>
        /// Ids that are not recorded give FeedbackMessageCodes.None.
        /// </summary>
        public FeedbackMessageCodes Status(string nodeId)
        {
            if (m_InvalidNodes.ContainsKey(nodeId))
            {
                return m_InvalidNodes[nodeId];
            }

            return FeedbackMessageCodes.None;
        }

        public void ClearInvalidNodes()
        {
            m_InvalidNodes.Clear();
        }
    }
}
