/*
 * Exposes the extension list for one filter id from a node set. The node set is queried on every
 * read, and the list is null when there is no node set.
 */
using Siemens.Welrator.OpcUa.DataHandler;
using Siemens.Welrator.OpcUa.Base.Types;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.DataHandler
{
    /// <summary>
    /// Helper class to manage Welrator extension nodes
    /// </summary>
    internal class ServerWelratorExtensions : IServerSimaticExtensions
    {
        private UaNodeSet m_NodeSet;
        private string m_FilterId;
        public ServerWelratorExtensions(UaNodeSet nodeSet, string filterId)
        {
            m_NodeSet = nodeSet;
            m_FilterId = filterId;
        }

        public IReadOnlyList<IWelratorExtensionInformation> WelratorExtensions
        {
            get => m_NodeSet?.FindWelratorExtensionList(m_FilterId);
        }
    }
}
