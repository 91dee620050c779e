/*
 * Works out connection-point details for wizard controllers. The remote target of a connection
 * point comes from the connection link model, and when no target is linked, the target kind is
 * read from flag bits kept in the point's persistent generic attributes. Most members are virtual
 * and do nothing or return null, so subclasses must override them to assign, create or update
 * connection points. GetConnPointAssignedToUdt finds the local connection point through connection
 * info keyed by the data object's "id" value.
 */
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.Utilities;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.HwConfiguration.Connections;
using Siemens.Welrator.HwConfiguration.Model;
using ConnFlags = Siemens.Welrator.HwConfiguration.Connections.Constants.ConnFlags;

namespace Siemens.Welrator.Evvaza.Communications
{
    internal class ConnPointHandler : IConnPointHandler
    {
        internal ITService Service { get; }

        internal ConnPointHandler(ITService service)
        {
            Service = service;
        }

        public virtual void AssignConnPoint(ICoreObject udt, ICoreObject connPoint) { }
        public virtual ICoreObject CreateAssignConnPoint(ICoreObject udt) { return null; }

        public WizardControllerTarget GetRemoteTarget(ICoreObject connPoint)
        {
            ICoreObject remoteTarget = Service.Utilities.ConnectionService.ConnLinkModel.GetRemoteTarget(connPoint);
            // A linked remote object takes precedence, so the flags are read only when the link
            // model returns null.
            if (remoteTarget != null)
            {
                return new WizardControllerTarget(remoteTarget);
            }

            ConnFlags connFlags = GetConnFlags(connPoint);
            // The order of the checks sets the priority: if both the broadcast and multicast bits
            // are set, the result is Broadcast. If none of the four bits is set, including when
            // GetConnFlags returns 0, the type stays Nullable.
            WizardControllerTargetType type = WizardControllerTargetType.Nullable;
            if (connFlags.HasFlag(ConnFlags.ConnFlagIsBroadcast))
            {
                type = WizardControllerTargetType.Broadcast;
            }
            else if (connFlags.HasFlag(ConnFlags.ConnFlagIsMulticast))
            {
                type = WizardControllerTargetType.Multicast;
            }
            else if (connFlags.HasFlag(ConnFlags.ConnFlagIsUnspec))
            {
                type = WizardControllerTargetType.Unspecific;
            }
            else if (connFlags.HasFlag(ConnFlags.ConnFlagIsUnknown))
            {
                type = WizardControllerTargetType.Unknown;
            }

            // The target object is null here, so only the type carries information.
            return new WizardControllerTarget(null, type);
        }

        public virtual ICoreObject GetUdtAssignedToConnPoint(ICoreObject connPoint)
        {
            return null;
        }
        public virtual void SetRemoteTarget(ICoreObject connPoint, WizardControllerTarget target) { }
        public virtual void UpdateConn2ConnLinks(ICoreObject localConnPoint, ICoreObject remoteConnPoint) { }

        /// <summary>
        /// Returns 0 (no flags) for a null or deleted point, or when no attribute set is returned.
        /// </summary>
        internal static ConnFlags GetConnFlags(ICoreObject connPoint)
        {
            if (connPoint == null || connPoint.IsDeleted)
            {
                return 0;
            }

            IGenericAttributeSet ga = connPoint.GetGenericAttributeSet<IPersistentExpandoData>(true);
            if (ga == null)
            {
                return 0;
            }

            // The "ConnCharacteristics" attribute value is cast straight to the flag enum.
            return (ConnFlags) ga.GetAttribute("ConnCharacteristics");
        }

        public virtual ICoreObject GetConnPointAssignedToUdt(IWizardDataObject dataObject)
        {
            // The connection id comes from the data object's "id" value and is looked up on the
            // target of the data object's core object.
            int connId = dataObject.GetValue<int>("id");
            IConnInfo connInfo = Service.Utilities.GetConnInfoForConnId(dataObject.CoreObject.GetTarget(),
                string.Empty, connId);
            // Returns null when no connection info matches the id.
            return connInfo?.LocalConnPointCoreObject;
        }
    }
}
