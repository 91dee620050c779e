// Part of the stand-in for the host framework.
namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    public interface IConnService
    {
        IConnLinkModel ConnLinkModel { get; }

        dynamic ConnUtilities { get; set; }

        IConnInfo GetConnInfoForConnPoint(object p0);

        void ChangeConnection(object p0, object p1, object p2);

        void ChangeLocalNode(object p0, object p1, object p2);

        void ChangeRemoteTarget(object p0, object p1, object p2);

        void ChangeRemoteNode(object p0, object p1, object p2);
        dynamic ConnObjectUtilities { get; set; }

        dynamic EvvazaBasicsFacade { get; set; }
        dynamic ConnWay { get; set; }

        dynamic ConnNavigation { get; set; }

        IConnInfo CreateConnInfo(object p0, object p1, object p2, object p3, object p4);

        IConnInfo CreateConnInfo(object p0, object p1, object p2, object p3, object p4, object p5);

        IConnInfo CreateConnInfo(object p0);

        bool CreateConnection(object p0, object p1);

        void AddConnCharacteristics(object p0, object p1);
    }
}
