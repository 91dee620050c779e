/*
 * Declares a SIMATIC consistency check. Notifications come in through Notify, the check is run and
 * logged, faulty nodes in a given list are marked, and a faulty node can be looked up by node id.
 */
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal interface ISimaticConsistencyCheckService
    {
        void Notify(ISimaticConsistencyCheckNotification notification);

        void RunConsistencyCheck();

        void LogFeedback();

        void MarkFaultyNodes(List<IDataNode> listNodes);

        IDataNode FindFaultyNode(string nodeId);
    }
}
