// Part of the stand-in for the host framework.
using Siemens.Welrator.HwConfiguration.Basics.Meta;
using Siemens.Welrator.HwConfiguration.Connections.Model;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Automation.Basics;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    /// <summary>The connection service; its link model records links as relations of the project objects.</summary>
    public class ConnectionService : ServiceDlc, IConnService
    {
        public IConnLinkModel ConnLinkModel { get; } = new LinkModel();

        public void AddConnLink(ICoreObject connPoint, int relation, ICoreObject target)
        {
            ((CoreObject)connPoint).Link((RelationId)relation, target);
        }

        /// <summary>Sets the characteristics (connection flags) of a connection point, given as its configuration or core object.</summary>
        public void AddConnCharacteristics(object p0, object p1)
        {
            ((p0 as IConfigBase)?.CoreObject as CoreObject ?? p0 as CoreObject)?.SetAttribute("ConnCharacteristics", Convert.ToInt64(p1));
        }

        public void ChangeLocalNode(object connPoint, object node, object value)
        {
        }

        public IConnInfo CreateConnInfo(object p0) => null;

        /// <summary>The connection a connection point belongs to: its target, and the partner point it is linked to with that point's target.</summary>
        public IConnInfo GetConnInfoForConnPoint(object connPoint)
        {
            var point = (connPoint as IConfigBase)?.CoreObject ?? connPoint as ICoreObject;
            if (point == null || point.IsDeleted)
            {
                return null;
            }
            ICoreObject partner = ConnLinkModel.GetRemoteConnPoint(point);
            return new ConnInfo(new NameVersion(((CoreObject)point).TypeName, null), point.GetParent(), partner?.GetParent())
            {
                LocalConnPointCoreObject = point,
                RemoteConnPointCoreObject = partner,
                Facade = EvvazaBasicsFacade,
            };
        }

        public dynamic ConnNavigation { get; set; } = new Navigation();

        public dynamic ConnObjectUtilities { get; set; } = new ObjectUtilities();

        public dynamic ConnWay { get; set; } = new Way();

        public void ChangeRemoteTarget(object connPoint, object target, object value)
        {
        }

        /// <summary>A connection of the given connection point type between the local and the remote target (nodes are not chosen).</summary>
        public IConnInfo CreateConnInfo(object connPointType, object localTarget, object localNode, object remoteTarget, object remoteNode, object flags)
        {
            return new ConnInfo(connPointType as NameVersion, (localTarget as IConfigBase)?.CoreObject ?? localTarget as ICoreObject, (remoteTarget as IConfigBase)?.CoreObject ?? remoteTarget as ICoreObject)
            {
                Facade = EvvazaBasicsFacade,
            };
        }

        public void ChangeConnection(object connPoint, object flags, object value)
        {
        }

        /// <summary>
        /// Creates the connection's points through the connection facade (a check only answers whether it could); the new local
        /// point gets the next connection ID free among its target's connection points of that type (ConnId, shown as ConnIdVirtual)
        /// and the name of the partner's end point (ConnPartnerEndPointNameVirtual).
        /// </summary>
        public bool CreateConnection(object connInfo, object checkOnly)
        {
            var info = connInfo as ConnInfo;
            if (info?.LocalTarget == null || true.Equals(checkOnly))
            {
                return info?.LocalTarget != null;
            }
            new ConnFacade().CreateConnection(info, false);
            var point = (CoreObject)info.LocalConnPointCoreObject;
            long id = point.Parent.Children.Where(c => c != point && c.IsTypeOf(point.TypeName)).Select(c => Convert.ToInt64(c.GetAttribute("ConnId") ?? 0L)).DefaultIfEmpty(0L).Max() + 1;
            point.SetAttribute("ConnId", id);
            point.SetAttribute("ConnIdVirtual", id.ToString(System.Globalization.CultureInfo.InvariantCulture));
            point.SetAttribute("ConnPartnerEndPointNameVirtual", info.RemoteTarget?.Name ?? string.Empty);
            return true;
        }

        public dynamic ConnUtilities { get; set; } = new Utilities();

        public dynamic EvvazaBasicsFacade { get; set; }

        public void ChangeRemoteNode(object connPoint, object node, object value)
        {
        }

        public IConnInfo CreateConnInfo(object p0, object p1, object p2, object p3, object p4) => null;

        public void RemoveConnLinkForConnectionPoint(object p0, object p1) => ConnLinkModel.RemoveConnLinkForConnectionPoint(p0, p1);

        public override void PostAttach()
        {
            EvvazaBasicsFacade = WorkingContext.DlcManager.Load(typeof(EvvazaBasicsFacade).FullName);
        }

        private static bool Flag(object configOrCoreObject, string name)
        {
            var core = (configOrCoreObject as IConfigBase)?.CoreObject as CoreObject ?? configOrCoreObject as CoreObject;
            return string.Equals(core?.GetAttribute(name) as string, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Links of connection points.</summary>
        public class LinkModel : IConnLinkModel
        {
            public void AddConnLink(object localConnPoint, object relation, object remoteConnPoint)
            {
                (localConnPoint as CoreObject)?.Link((RelationId)Convert.ToInt32(relation), (ICoreObject)remoteConnPoint);
            }

            /// <summary>Removes the links of the relation from the connection point, and those of its partners to it.</summary>
            public void RemoveConnLinkForConnectionPoint(object connPoint, object relation)
            {
                var point = ((connPoint as IConfigBase)?.CoreObject ?? connPoint as ICoreObject) as CoreObject;
                if (point == null)
                {
                    return;
                }
                var relationId = (RelationId)Convert.ToInt32(relation);
                foreach (CoreObject partner in point.GetLinkedObjects(relationId).OfType<CoreObject>().ToList())
                {
                    partner.Unlink(relationId, point);
                }
                point.Unlink(relationId);
            }

            public ICoreObject GetRemoteConnPoint(object connPoint) => (connPoint as ICoreObject)?.GetLinkedObject(BlockConnectionPointData.Conn2Conn);

            public ICoreObject GetRemoteTarget(object connPoint) => GetRemoteConnPoint(connPoint)?.GetTarget();

            public IEnumerable GetConnsFromCpu(object cpu, object partner) => new ArrayList();

            /// <summary>
            /// The connection points below a target (of the given type; any connection point without one), in the form the
            /// target is given: configuration objects (with their attributes) for a configuration object, else core objects.
            /// </summary>
            public dynamic GetConnsFromTarget(object target, object connPointType)
            {
                var config = target as IConfigBase;
                var core = (config?.CoreObject ?? target as ICoreObject) as CoreObject;
                string type = (connPointType as IConfigObjectTypeInfo)?.Name;
                var points = core == null ? new List<CoreObject>() : core.Children.Where(c => !c.IsDeleted && (type == null ? c.TypeName.Contains("ConnectionPoint") : c.IsTypeOf(type))).ToList();
                if (config == null)
                {
                    return new CoreObjectCollection(points);
                }
                return new ConfigObjectCollection(points.Select(p => config.EvvazaBasicsFacade.GetConfigObject(p)));
            }

            public dynamic GetRemoteNode(object connPoint) => null;

            public dynamic GetLocalNode(object connPoint) => null;

            public IConfigBase GetDevice(object deviceItem) => null;

            public IConfigObjectCollection GetPossibleNodes(object target, object connPoint) => null;

            public IConfigBase GetCarrierForNode(object node) => null;

            public dynamic GetRackForDeviceItem(object deviceItem) => null;

            public dynamic GetSlotNumber(object deviceItem) => 0;

            public void AddConnLink(ICoreObject connPoint, int relation, ICoreObject target) => AddConnLink((object)connPoint, relation, target);
        }

        /// <summary>Facts about configuration objects, from their attributes.</summary>
        public class ObjectUtilities
        {
            public bool IsHCpu(object config) => Flag(config, "IsHCpu");

            public bool IsCp(object config) => Flag(config, "IsCp");

            public bool IsHmiApp(object config) => Flag(config, "IsHmiApp");

            public bool IsCapableFdl(object config) => Flag(config, "IsCapableFdl");

            /// <summary>The hardware identifier (attribute Laddr) of an interface module, or null when it has none.</summary>
            public long[] GetLaddrInterfaceModulNode(params object[] arguments)
            {
                object laddr = ((arguments.FirstOrDefault() as IConfigBase)?.CoreObject as CoreObject ?? arguments.FirstOrDefault() as CoreObject)?.GetAttribute("Laddr");
                return laddr == null ? null : new[] { Convert.ToInt64(laddr, System.Globalization.CultureInfo.InvariantCulture) };
            }

            public string BuildInterfaceAccName(params object[] arguments) => ((arguments.FirstOrDefault() as IConfigBase)?.CoreObject ?? arguments.FirstOrDefault() as ICoreObject)?.Name ?? string.Empty;

            /// <summary>Whether a connection point may be one-way (its attribute OneWayPossible).</summary>
            public bool SetOneWayAdapter(object connPoint) => Flag(connPoint, "OneWayPossible");
        }

        /// <summary>Display names of interfaces.</summary>
        public class Utilities
        {
            public string GetInterfaceDisplayName(params object[] arguments) => ((arguments.FirstOrDefault() as IConfigBase)?.CoreObject ?? arguments.FirstOrDefault() as ICoreObject)?.Name ?? string.Empty;

            public object GetRemoteUdpBroadcastAddress(params object[] arguments) => null;
        }

        /// <summary>The kind of a connection, from the attributes of its connection point.</summary>
        public class Way
        {
            public bool IsUnknownConn(object connPoint) => Flag(connPoint, "IsUnknownConn");

            public bool IsUnspecifiedConn(object connPoint) => Flag(connPoint, "IsUnspecifiedConn");
        }

        /// <summary>Navigation between nodes and the modules that carry them.</summary>
        public class Navigation
        {
            public ICoreObject GetNodeCarrier(object node) => (node as ICoreObject)?.GetParent();

            public bool IsKindOf(object coreObject, object kind) => (coreObject as ICoreObject)?.IsTypeOf(kind?.ToString() ?? string.Empty) ?? false;
        }

        public dynamic GetRackForDeviceItem(object p0) => default;

        public Siemens.Welrator.HwConfiguration.Basics.Basics.IConfigBase GetDevice(object p0) => default;

        public ICoreObject GetRemoteTarget(object p0) => default;

        public dynamic GetRemoteNode(object p0) => default;

        public dynamic GetConnsFromTarget(object p0, object p1) => default;

        public IConfigObjectCollection GetPossibleNodes(object p0, object p1) => default;

        public IConfigBase GetCarrierForNode(object p0) => default;

        public IEnumerable GetConnsFromCpu(object p0, object p1) => default;

        public dynamic GetSlotNumber(object p0) => default;

        public dynamic GetLocalNode(object p0) => default;

        public ICoreObject GetRemoteConnPoint(object p0) => default;
    }
}
