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
    }
}
