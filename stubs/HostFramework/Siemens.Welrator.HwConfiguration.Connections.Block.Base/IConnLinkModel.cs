// Part of the stand-in for the host framework.
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using System.Collections;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    /// <summary>Links connection points to other objects by relation.</summary>
    public interface IConnLinkModel
    {
        void AddConnLink(ICoreObject connPoint, int relation, ICoreObject target);

        void RemoveConnLinkForConnectionPoint(object connPoint, object relation);

        void AddConnLink(object p0, object p1, object p2);

        IEnumerable GetConnsFromCpu(object p0, object p1);

        ICoreObject GetRemoteTarget(object p0);

        dynamic GetConnsFromTarget(object p0, object p1);

        dynamic GetRemoteNode(object p0);

        dynamic GetLocalNode(object p0);

        Siemens.Welrator.HwConfiguration.Basics.Basics.IConfigBase GetDevice(object p0);

        IConfigObjectCollection GetPossibleNodes(object p0, object p1);

        ICoreObject GetRemoteConnPoint(object p0);

        IConfigBase GetCarrierForNode(object p0);

        dynamic GetRackForDeviceItem(object p0);

        dynamic GetSlotNumber(object p0);
    }
}
