// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    /// <summary>The connection service; its link model records links as relations of the project objects.</summary>
    public class ConnectionService : IConnService, IConnLinkModel
    {
        public IConnLinkModel ConnLinkModel => this;

        public void AddConnLink(ICoreObject connPoint, int relation, ICoreObject target)
        {
            ((CoreObject)connPoint).Link((RelationId)relation, target);
        }

        public void AddConnCharacteristics(object p0, object p1) { }

        public void ChangeLocalNode(object p0, object p1, object p2) { }

        public IConnInfo CreateConnInfo(object p0) => default;

        public IConnInfo GetConnInfoForConnPoint(object p0) => default;

        public dynamic ConnNavigation { get; set; }

        public bool ConnObjectUtilities { get; set; }

        public bool ConnWay { get; set; }

        public void ChangeRemoteTarget(object p0, object p1, object p2) { }

        public IConnInfo CreateConnInfo(object p0, object p1, object p2, object p3, object p4, object p5) => default;

        public void ChangeConnection(object p0, object p1, object p2) { }

        public bool CreateConnection(object p0, object p1) => default;

        public dynamic ConnUtilities { get; set; }

        public dynamic EvvazaBasicsFacade { get; set; }

        public void ChangeRemoteNode(object p0, object p1, object p2) { }

        public IConnInfo CreateConnInfo(object p0, object p1, object p2, object p3, object p4) => default;

        public void RemoveConnLinkForConnectionPoint(object p0, object p1) { }
    }
}
