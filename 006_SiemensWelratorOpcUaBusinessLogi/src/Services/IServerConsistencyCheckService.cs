/*
 * Declares a server consistency check. It is fed notifications through Notify, run with
 * RunConsistencyCheck and reported with LogFeedback, and it can be queried for a faulty node by
 * node id.
 */
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services
{
    internal interface IServerConsistencyCheckService
    {
        void Notify(IServerConsistencyCheckNotification notification);

        void RunConsistencyCheck();

        void LogFeedback();

        IDataNode FindFaultyNode(string nodeId);
    }
}
