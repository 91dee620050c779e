// Part of the stand-in for the host framework.
using System;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Meta;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Connections.Constants;
using Siemens.Welrator.HwConfiguration.Connections.Model;

namespace Siemens.Welrator.HwConfiguration.Connections
{
    /// <summary>
    /// Creates a connection as a connection point of the given type below the local target, and one below the
    /// remote target if there is one, the two linked to each other. A point with a partner starts KNOWN, one without UNKNOWN and UNSPECIFIC.
    /// </summary>
    public class ConnFacade : IConnFacade
    {
        private const string ConnCharacteristics = "ConnCharacteristics";

        public IConnInfo CreateConnectionInformation(NameVersion connPointType, ICoreObject localTarget, ICoreObject remoteTarget)
        {
            return new ConnInfo(connPointType, localTarget, remoteTarget);
        }

        public bool CreateConnection(IConnInfo connInfo, bool withUndo)
        {
            var info = (ConnInfo)connInfo;
            ConnFlags flags = info.RemoteTarget != null ? ConnFlags.KNOWN : ConnFlags.UNKNOWN | ConnFlags.UNSPECIFIC;
            info.LocalConnPointCoreObject = CreateConnPoint(info.LocalTarget, info.ConnPointType, flags);
            // A local point asked for with a known identity (CustomArguments LocalGuid) keeps it.
            if (Guid.TryParse(info.CustomArguments["LocalGuid"] as string, out Guid localGuid))
            {
                ((CoreObject)info.LocalConnPointCoreObject).Guid = localGuid;
            }
            if (info.RemoteTarget != null)
            {
                info.RemoteConnPointCoreObject = CreateConnPoint(info.RemoteTarget, info.ConnPointType, flags);
                ((CoreObject)info.LocalConnPointCoreObject).Link(BlockConnectionPointData.Conn2Conn, info.RemoteConnPointCoreObject);
                ((CoreObject)info.RemoteConnPointCoreObject).Link(BlockConnectionPointData.Conn2Conn, info.LocalConnPointCoreObject);
            }
            return true;
        }

        private static ICoreObject CreateConnPoint(ICoreObject target, NameVersion connPointType, ConnFlags flags)
        {
            var owner = (CoreObject)target;
            int number = owner.Children.Count(c => c.TypeName == connPointType.Name) + 1;
            var connPoint = owner.AddChild(new CoreObject(connPointType.Name, connPointType.Name + "_" + number));
            connPoint.SetAttribute(ConnCharacteristics, (long)flags);
            (owner.Context as CoreContext)?.Project.AssignIds();
            return connPoint;
        }
    }
}
