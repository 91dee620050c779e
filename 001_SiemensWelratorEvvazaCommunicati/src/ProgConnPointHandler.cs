/*
 * Links a UDT to a programmed connection point by storing the point's GUID as the string attribute
 * "ConnPointGuid" on the UDT's expando attribute set, and finds the point again by looking that
 * GUID up in the UDT's context. New points are created through a connection facade loaded from the
 * working context. The local point comes from the returned connection info and is then recorded on
 * the UDT. UpdateConn2ConnLinks and SetRemoteTarget rewrite the link model and the connection
 * flags when a point gets a new partner or a new kind of target. Instance members take their block
 * and connection services from the ITService passed to the base class and forward to static
 * helpers that other classes call without an instance.
 */
using System;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.HwConfiguration.Connections._Interfaces;
using Siemens.Welrator.HwConfiguration.Connections.Model;
using Siemens.Welrator.Lang.Model.Blocks;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Connections;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Connections.Constants;
using Siemens.Welrator.HwConfiguration.Basics.Meta;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.Utilities;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.Evvaza.Communications
{
    class ProgConnPointHandler : ConnPointHandler
    {
        internal ProgConnPointHandler(ITService service)
            : base(service)
        {

        }

        /// <summary>
        /// Creates a point on the UDT's target and records its GUID on the UDT. If the facade
        /// cannot be loaded, CreateProgConnPoint returns null and AssignConnPoint leaves the UDT
        /// unchanged; the null is returned to the caller.
        /// </summary>
        public override ICoreObject CreateAssignConnPoint(ICoreObject udt)
        {
            ICoreObject connPoint = CreateProgConnPoint(udt.GetTarget());
            AssignConnPoint(udt, connPoint);
            return connPoint;
        }

        public override void AssignConnPoint(ICoreObject udt, ICoreObject connPoint)
        {
            SetReferenceConnPointGuidToUdt(udt, connPoint);
        }

        /// <summary>
        /// Gets the connPoint GUID from the UDT
        /// </summary>
        /// <param name="udt">UDT of block</param>
        /// <returns>GUID string of the connPoint of the UDT, or an empty string</returns>
        internal static string GetReferenceConnPointGuidFromUdt(ICoreObject udt)
        {
            IGenericAttributeSet attrSet = udt.GetGenericAttributeSet<IExpandoInformationData>(true);
            // A missing or non-string attribute yields an empty string rather than null, so
            // callers such as GetUdtAssignedToConnPoint can call Equals on the result without a
            // null check.
            return attrSet.GetAttribute("ConnPointGuid") as string ?? String.Empty;
        }

        /// <summary>
        /// Reads the partner GUID written by SetRemoteConnPointGuidToUdt. The attribute set is
        /// requested with false, and its absence throws; any non-string value is turned into text
        /// with ToString.
        /// </summary>
        internal static string GetRemoteConnPointGuidFromUdt(ICoreObject udt)
        {
            IGenericAttributeSet attrSet = udt.GetAttributeSet(typeof(IExpandoInformationData),
                false) as IGenericAttributeSet;
            if (attrSet == null)
                throw new InvalidOperationException("AttributeSet IExpandoInformationData is not available");
            return attrSet.GetAttribute("ConnPointGuidPartner")?.ToString() ?? String.Empty;
        }

        /// <summary>
        /// Sets the connPoint Guid to the UDT
        /// </summary>
        /// <param name="udt">UDT of connPoint</param>
        /// <param name="connPoint">The CoreObject of the ConnPoint</param>
        internal static void SetReferenceConnPointGuidToUdt(ICoreObject udt, ICoreObject connPoint)
        {
            // A null point is a no-op, which is what keeps CreateAssignConnPoint from touching the
            // UDT when creation failed.
            if (connPoint == null)
                return;

            IGenericAttributeSet attrSet = udt.GetGenericAttributeSet<IExpandoInformationData>(true);
            attrSet.SetAttribute("ConnPointGuid", connPoint.Guid.ToString());
        }

        internal static void SetRemoteConnPointGuidToUdt(ICoreObject udt, string remoteGuid)
        {
            if (udt == null)
                return;

            IGenericAttributeSet attrSet = udt.GetAttributeSet(typeof(IExpandoInformationData),
                false) as IGenericAttributeSet;
            if (attrSet == null)
                throw new InvalidOperationException("AttributeSet IExpandoInformationData is not available");

            // The value is stored as given; UpdateDependencies can pass an empty string when the
            // partner UDT holds no reference GUID.
            attrSet.SetAttribute("ConnPointGuidPartner", remoteGuid);
        }

        public override ICoreObject GetUdtAssignedToConnPoint(ICoreObject connPoint)
        {
            return GetUdtAssignedToConnPoint(connPoint, this.Service.BlockService);
        }

        /// <summary>
        /// Scans the relevant UDTs of the point's target for the first one whose stored
        /// ConnPointGuid equals the point's GUID string, or returns null. The match works because
        /// SetReferenceConnPointGuidToUdt writes the same Guid.ToString form that is compared here.
        /// </summary>
        public static ICoreObject GetUdtAssignedToConnPoint(ICoreObject connPoint,WizardBlockService wizardBlockService)
        {
            if (connPoint == null)
                return null;
            List<ICoreObject> udts = WizardBlockUtilities.GetRelevantUdts(connPoint.GetTarget(), wizardBlockService);
            
            string connPointGuidString = connPoint.Guid.ToString();

            return udts.Cast<ICoreObject>()
                       .Where(udt => GetReferenceConnPointGuidFromUdt(udt).Equals(connPointGuidString))
                       .FirstOrDefault();
        }

        public override ICoreObject GetConnPointAssignedToUdt(IWizardDataObject dataObject)
        {
            return GetConnPointAssignedToUdtStatic(dataObject.CoreObject);
        }

        // tries to get the CoreObject of the connPoint which is assinged to the UDT
        public static ICoreObject GetConnPointAssignedToUdtStatic(ICoreObject udt)
        {
            if (udt == null)
                return null;

            IGenericAttributeSet attrSet = udt.GetGenericAttributeSet<IExpandoInformationData>(true);
            string connPointGuid = attrSet.GetAttribute("ConnPointGuid") as string;


            if (String.IsNullOrEmpty(connPointGuid))
                return null;

            Guid guid;
            if (!Guid.TryParse(connPointGuid, out guid))
                return null;

            ICoreObject[] connPoints = udt.Context.LookupInstanceByGuid(guid);
            // Zero matches and several matches are both treated as not found.
            if (connPoints.Length != 1)
                return null;

            return connPoints[0];
        }


        public override void UpdateConn2ConnLinks(ICoreObject localConnPoint, ICoreObject remoteConnPoint)
        {
            UpdateConn2ConnLinks(Service.Utilities.ConnectionService, localConnPoint, remoteConnPoint);
        }
        
        /// <summary>
        /// Rewires a local point to a new partner, or to none. The old partner and the new
        /// partner's former partner are made unspecific. Both kinds of link are removed from the
        /// local point and from the new partner. A single Conn2Conn link from local to remote is
        /// then added. The local point keeps the UnspecificConnPoint flag only when remoteConnPoint
        /// is null.
        /// </summary>
        internal static void UpdateConn2ConnLinks(IConnService connService, ICoreObject localConnPoint, ICoreObject remoteConnPoint)
        {
            // A null connService also yields a null connInfo and so the exception below.
            IConnInfo connInfo = connService?.GetConnInfoForConnPoint(localConnPoint);
            if (connInfo == null)
            {
                throw new InvalidOperationException("ConnInfo does not exist");
            }

            // Object.Equals also covers two nulls, so asking for the partner the point already
            // has, including none, changes nothing.
            if (Object.Equals(connInfo.RemoteConnPointCoreObject, remoteConnPoint))
                return;

            //remove all ConnLinks
            IConnLinkModel connLinkModel = connService.ConnLinkModel;
            if (connLinkModel == null)
            {
                throw new InvalidOperationException("ConnLinkModdel/ConnService does not exist");
            }

            ConnFlags localFlags;

            if (connInfo.RemoteConnPointCoreObject != null)
            {
                // this connection is no longer a broadcast or multicast target
                localFlags = ConnPointHandler.GetConnFlags(connInfo.RemoteConnPointCoreObject) & ~(ConnFlags.BroadcastTarget | ConnFlags.MulticastTarget);

                // the remote connPoint is now unspecific
                localFlags = localFlags | ConnFlags.UnspecificConnPoint;

                // The flags are written through connInfo.RemoteConnPoint, so they land on the old
                // partner, not on the local point.
                connService.AddConnCharacteristics(connInfo.RemoteConnPoint, localFlags);
            }

            // The local flags are computed here but written only after the branch below decides
            // whether the point becomes unspecific.
            localFlags = ConnPointHandler.GetConnFlags(connInfo.LocalConnPointCoreObject) &
                         ~(ConnFlags.UnspecificConnPoint | ConnFlags.BroadcastTarget | ConnFlags.MulticastTarget);
            
            // Both link kinds are removed, so the local point keeps neither its former partner
            // link nor a remote-target link from SetRemoteTarget.
            connLinkModel.RemoveConnLinkForConnectionPoint(localConnPoint,
                (int)BlockConnectionPointData.Conn2Conn);
        
            connLinkModel.RemoveConnLinkForConnectionPoint(localConnPoint,
                (int)BlockConnectionPointData.Conn2RemoteTargets);

            // When disconnecting, the local point ends with UnspecificConnPoint set, broadcast and
            // multicast cleared, and no links.
            if (remoteConnPoint == null)
            {
                localFlags = localFlags | ConnFlags.UnspecificConnPoint;
                connService.AddConnCharacteristics(connInfo.LocalConnPoint, localFlags);
                return;
            }
            connService.AddConnCharacteristics(connInfo.LocalConnPoint, localFlags);

            // remove the ConnLinks of the new remote conn point
            IConnInfo remoteConnInfo = connService.GetConnInfoForConnPoint(remoteConnPoint);
            // This is the point the new partner is currently linked with; it loses that partner
            // below.
            ICoreObject oldConnPoint = remoteConnInfo.RemoteConnPointCoreObject;
            if (oldConnPoint != null)
            {
                // the old partner is no longer a specific target
                localFlags = ConnPointHandler.GetConnFlags(oldConnPoint) &
                             ~(ConnFlags.UnspecificConnPoint | ConnFlags.BroadcastTarget | ConnFlags.MulticastTarget);

                localFlags = localFlags | ConnFlags.UnspecificConnPoint;

                connService.AddConnCharacteristics(remoteConnInfo.RemoteConnPoint, localFlags);
            }

            // Clears the unspecific, broadcast and multicast flags from the new partner's current
            // flags. The result is written through the remote info's LocalConnPoint.
            localFlags = ConnPointHandler.GetConnFlags(remoteConnPoint) &
                         ~(ConnFlags.UnspecificConnPoint | ConnFlags.BroadcastTarget | ConnFlags.MulticastTarget);
            
            // this connection is no longer UnspecificConnPoint
            connService.AddConnCharacteristics(remoteConnInfo.LocalConnPoint, localFlags);
            
            // The new partner's own links are cleared, so afterwards the pair is joined only by
            // the link added from the local side.
            connLinkModel.RemoveConnLinkForConnectionPoint(remoteConnPoint, (int)BlockConnectionPointData.Conn2Conn);
            connLinkModel.RemoveConnLinkForConnectionPoint(remoteConnPoint, (int)BlockConnectionPointData.Conn2RemoteTargets);

            // Only one link is added, from the local point to the remote point, under Conn2Conn.
            connLinkModel.AddConnLink(localConnPoint, (int)BlockConnectionPointData.Conn2Conn, remoteConnPoint);
        }

        /// <summary>
        /// Removes the point's remote-target link and strips the three target flags, then sets one
        /// flag per target type. Specific adds a Conn2RemoteTargets link to target.Target instead
        /// of a flag, so such a point carries none of the three flags. Conn2Conn links are left
        /// untouched.
        /// </summary>
        public override void SetRemoteTarget(ICoreObject connPoint, WizardControllerTarget target)
        {
            IConnService connService = Service.Utilities.ConnectionService;

            IConnLinkModel connLinkModel = connService.ConnLinkModel;
            connLinkModel.RemoveConnLinkForConnectionPoint(connPoint, (int)BlockConnectionPointData.Conn2RemoteTargets);

            //remove all connpoint specific characteristics
            ConnFlags connFlags = GetConnFlags(connPoint) & ~(ConnFlags.UnspecificConnPoint | ConnFlags.BroadcastTarget | ConnFlags.MulticastTarget);
            //set connxpoints type
            switch (target.TargetType)
            {
                case WizardControllerTargetType.Broadcast:
                    connFlags = connFlags | ConnFlags.BroadcastTarget;
                    break;
                case WizardControllerTargetType.Multicast:
                    connFlags = connFlags | ConnFlags.MulticastTarget;
                    break;
                case WizardControllerTargetType.Unspecific:
                    connFlags = connFlags | ConnFlags.UnspecificConnPoint;
                    break;
                case WizardControllerTargetType.Specific:
                    connLinkModel.AddConnLink(connPoint, (int)BlockConnectionPointData.Conn2RemoteTargets, target.Target);
                    break;
            }

            IConnInfo connInfo = connService.GetConnInfoForConnPoint(connPoint);
            // The flags are written through the point's own connection info after the switch, so a
            // type not listed still ends with all three flags cleared.
            connService.AddConnCharacteristics(connInfo.LocalConnPoint, connFlags);
        }


        /// <summary>
        /// Creates an CoreObject of the local of an connPoint and connects that to the remote connPoint
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private static ICoreObject CreateProgConnPoint(ICoreObject target)
        {
            // A null remote target creates an unconnected point in the target's working context;
            // null is returned if the facade is unavailable.
            IConnInfo connInfo = CreateProgConnInfo(target, null, target.GetWorkingContext());

            return connInfo?.LocalConnPointCoreObject;
        }

        internal static IConnInfo CreateProgConnInfo(ICoreObject localTargetCoreObject, ICoreObject remoteTargetCoreObject, IWorkingContext workingContext)
        {
            // The facade is loaded by name on every call; if it cannot be loaded as IConnFacade,
            // nothing is created and null is returned.
            IConnFacade connFacade = workingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Connections.ConnFacade", false) as IConnFacade;
            if (connFacade == null)
                return null;

            NameVersion nameVersion = new NameVersion("ProgConnectionPoint", new DlcVersion(-1, -1, -1, -1));

            IConnInfo info = connFacade.CreateConnectionInformation(nameVersion, localTargetCoreObject, remoteTargetCoreObject);

            // Callers read the created point objects from the returned info.
            connFacade.CreateConnection(info, false);

            return info;
        }

        internal static IConnInfo CreateProgConnInfoWithGuid(ICoreObject localTargetCoreObject, Guid localGuid, ICoreObject remoteTargetCoreObject, IWorkingContext workingContext)
        {
            IConnFacade connFacade = workingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Connections.ConnFacade", false) as IConnFacade;
            if (connFacade == null)
                return null;

            NameVersion nameVersion = new NameVersion("ProgConnectionPoint", new DlcVersion(-1, -1, -1, -1));

            IConnInfo info = connFacade.CreateConnectionInformation(nameVersion, localTargetCoreObject, remoteTargetCoreObject);
            // The requested GUID is added as the "LocalGuid" custom argument before
            // CreateConnection, so it is part of the info that CreateConnection receives;
            // otherwise this matches CreateProgConnInfo.
            info.CustomArguments.Add("LocalGuid", localGuid.ToString());

            connFacade.CreateConnection(info, false);

            return info;
        }
    }
}
