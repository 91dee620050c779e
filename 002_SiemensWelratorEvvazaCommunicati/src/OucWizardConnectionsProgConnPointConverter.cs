/*
 * Creates programmed connection points from the wizard connection attribute, once an earlier hook
 * cycle has rewritten its ids into names, and then removes that attribute. Convert splits the
 * value into quoted six-field records. For each record, ConvertSingleMatch finds the local DB
 * under the converted controller and finds the remote controller by name, both through
 * object-frame queries. A found remote DB leads to a connection between both controllers;
 * otherwise a unilateral point is created, and its flags reflect the remote name. The guids of the
 * created points are stored in expando attributes of the DBs, and every DB handled is given a
 * communication subtype.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.DomainModel;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Conversion;
using Siemens.Automation.ObjectFrame.Filter;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Conversion;
using Siemens.Welrator.HwConfiguration.Basics.Meta;
using Siemens.Welrator.HwConfiguration.Connections;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Connections.Constants;
using Siemens.Welrator.HwConfiguration.Connections.Model;

namespace Siemens.Welrator.Evvaza.Communications.Conversion
{
    /// <summary>
    /// The attribute converter for pda data.
    /// </summary>
    internal class OucWizardConnectionsProgConnPointConverter : OucWizardConnectionsConverterBase
    {
        #region Methods
        #region IAttributeConverter Members

        /// <summary>
        /// Converts the (value of the) specified attribute.
        /// </summary>
        /// <param name="objectToConvert">The containing core object.</param>
        /// <param name="info">The provided core info.</param>
        /// <param name="support">The provided converter support.</param>
        /// <param name="context">The provided converter context.</param>
        /// <returns>Indicates a successful conversion.</returns>
        public override bool Convert(ICoreObject objectToConvert, IConvertInfo info, IConverterSupport support, IConverterContext context)
        {
            // All four arguments are required, and a null one throws. The later early returns
            // instead report success.
            if (objectToConvert == null)
                throw new ArgumentNullException("objectToConvert");
            if (info == null)
                throw new ArgumentNullException("info");
            if (support == null)
                throw new ArgumentNullException("support");
            if (context == null)
                throw new ArgumentNullException("context");

            // call for docking strategy only after we used the attribute in OUC-Wizard-Conversion.
            // after this we can remove this attribute.
            if (info.GetAlreadyPassedHookCycle(objectToConvert) < 1)
                return true;

            // The attribute set and attribute name come from the converter context, so this class
            // works on whichever attribute it is registered for.
            var attributeSetName = context["attributeSet"];
            var attributeName = context["attributeName"];

            // Only expando attribute sets are handled. A missing set, or one with
            // ExpandoType.None, ends with true and leaves the attribute in place.
            var attributeSetInfo = objectToConvert.GetObjectType().AttributeSets[attributeSetName];
            if (attributeSetInfo == null || attributeSetInfo.ExpandoType == ExpandoType.None)
            {
                // attribute set is part of base type -> ignore
                return true;
            }

            // A null value means there are no wizard records. Returning here also skips the
            // RemoveAttribute call below.
            var attribute = support.GetAttribute(objectToConvert, attributeName, attributeSetInfo.FullName);
            if (attribute == null)
            {
                // if value is null, nothing to do
                return true;
            }

            // Substring(7) drops the leading "project" marker written by SubstituteIdsWithNames,
            // so a value shorter than seven characters throws ArgumentOutOfRangeException.
            // Example: "project\"PLC_1|1|DB_A|PLC_2|2|DB_B\"" gives one match with LocalSdtDbId
            // DB_A, RemoteTargetId PLC_2 and RemoteSdtDbId DB_B. The groups are named Id, but by
            // this hook cycle they hold names.
            var splitterRegex = new Regex(SplitterRegexProjectSet);
            var sourceMatches = from connectionDataMatch in 
                                    splitterRegex.Matches(attribute.ToString().Substring(7)).Cast<Match>()
                                    where connectionDataMatch != null select connectionDataMatch;

            // Records are handled in the order they appear. A record whose local DB can't be found
            // changes nothing, and the loop continues with the next one.
            foreach (var connectionDataMatch in sourceMatches)
            {
                ConvertSingleMatch(objectToConvert, connectionDataMatch);
            }

            //
            //  The attribute 'wzAttrWizardIds' is only used to create the connections for a plc and
            //  is not used at runtime.
            //  Remove the attribute from the plc - as it would be old attribute data at runtime
            //  and may cause trouble !!
            //

            support.RemoveAttribute(objectToConvert, attributeName, attributeSetInfo.FullName);

            // Every path through Convert that doesn't throw returns true.
            return true;
        }

        /// <summary>
        /// The local target is the controller being converted. The record's LocalTargetId field is
        /// not read here.
        /// </summary>
        private void ConvertSingleMatch(ICoreObject objectToConvert, Match connectionDataMatch)
        {
            var localTargetCoreObject = objectToConvert;
            
            // The local DB is looked up by name with a query started from this controller, so DBs
            // of other controllers are not found.
            ICoreObject localDbCoreObject = GetDbCoreObjectByName(objectToConvert, connectionDataMatch.Groups["LocalSdtDbId"].Value);
            if (localDbCoreObject == null)
            {
                // Without a local DB no connection point is created, and the remote fields of the
                // record are ignored.
                return;
            }
            else
            {
                // The subtype is set before any connection handling, so the DB keeps it even if a
                // later step returns early.
                SetDbToSubtypeComm(localDbCoreObject);
            }

            var remoteTargetName = connectionDataMatch.Groups["RemoteTargetId"].Value;
            // The remote controller is looked up by name across the whole persistence. A name such
            // as "Broadcast" that matches no controller goes to the unilateral branch, which uses
            // that name to choose flags.
            var remoteTargetCoreObject = GetTargetCoreObjectByName(objectToConvert.Context, remoteTargetName);
            if (remoteTargetCoreObject != null)
            {
                HandleBilateralConnection(connectionDataMatch, remoteTargetCoreObject, localTargetCoreObject, localDbCoreObject);
            }
            else
            {
                // No remote object is passed here; only the remote name string decides the flags
                // in the unilateral handler.
                HandleUnilateralConnection(localTargetCoreObject, null, remoteTargetName, localDbCoreObject);
            }
        }

        private void HandleUnilateralConnection(ICoreObject localTargetCoreObject, 
            ICoreObject remoteTargetCoreObject,
            string remoteTargetId,
            ICoreObject localDb)
        {
            var createdConnInfo = CreateProgConnPoints(localTargetCoreObject, null);
            // Flags are read from the newly created local point and then changed. GetConnFlags
            // throws if that point has no IPersistentExpandoData set.
            ConnFlags newConnFlags = GetConnFlags(createdConnInfo.LocalConnPointCoreObject);
            // force flag to known
            newConnFlags &= ~(ConnFlags.UNSPECIFIC | ConnFlags.BROADCAST | ConnFlags.MULTICAST | ConnFlags.UNKNOWN);
            // Example: the name "Multicast" keeps the bits cleared above, also clears KNOWN, then
            // sets UNILATERAL and MULTICAST. A name like "PLC_9" gets only UNILATERAL. An empty
            // name keeps KNOWN and instead links the point to remoteTargetCoreObject.
            if (String.IsNullOrEmpty(remoteTargetId))
            {
                // The connection service is loaded through the core context's own working context,
                // not through this converter's WorkingContext. If it can't be loaded, the method
                // returns before any flags or guids are written.
                var evvazaConnectionService = ((IDlc)localTargetCoreObject.Context).WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Connections.Block.Base.ConnectionService") as IConnService;
                if (evvazaConnectionService == null)
                {
                    return;
                }
                // in this case only known connection
                evvazaConnectionService.ConnLinkModel.AddConnLink(
                    createdConnInfo.LocalConnPointCoreObject,
                    (int)BlockConnectionPointData.Conn2RemoteTargets,
                    remoteTargetCoreObject);
            }
            else
            {
                // prog nodes should be unilateral known when no remote target is assigned
                newConnFlags &= ~ConnFlags.KNOWN;
                // The name comparisons below are ordinal and case-sensitive, so "broadcast" would
                // not set BROADCAST.
                newConnFlags |= ConnFlags.UNILATERAL;
                // set flags for broadcast, multicast or unspecified
                if (remoteTargetId.Equals("Broadcast"))
                {
                    newConnFlags |= ConnFlags.BROADCAST;
                }
                else if (remoteTargetId.Equals("Multicast"))
                {
                    newConnFlags |= ConnFlags.MULTICAST;
                }
                else if (remoteTargetId.Equals("Unspecific"))
                {
                    newConnFlags |= ConnFlags.UNSPECIFIC;
                }
            }
            // The flags are written back to ConnCharacteristics. Because the remote DB argument is
            // null, only localDb receives guids.
            SetConnFlags(createdConnInfo.LocalConnPointCoreObject, newConnFlags);
            SetConnPointGuidsToDbs(createdConnInfo, localDb, null);
        }

        private void HandleBilateralConnection(Match connectionDataMatch, 
            ICoreObject remoteTargetCoreObject,
            ICoreObject localTargetCoreObject,
            ICoreObject localDb)
        {
            // The remote DB is searched under the remote controller, not under the controller
            // being converted.
            var remoteDbCoreObject =
                GetDbCoreObjectByName(remoteTargetCoreObject, connectionDataMatch.Groups["RemoteSdtDbId"].Value);
            if (remoteDbCoreObject != null)
            {
                if (remoteTargetCoreObject != null)
                {
                    SetDbToSubtypeComm(remoteDbCoreObject);
                }
                // if conn point guid is given, the connection is already created
                // wizard should have created connections with guids
                // therefore we can deduce, that the connection was already created
                // do nothing
                if (!String.IsNullOrEmpty(GetGuidFromDbAttribute(remoteDbCoreObject, WizardAttributeNames.ConnPointGuid)))
                {
                    // A ConnPointGuid already on the remote DB means SetConnPointGuidsToDbs has
                    // handled it before. For example, converting the partner controller's mirrored
                    // record writes that guid, so creating another connection would duplicate the
                    // pair.
                    return;
                }
            }
            else
            {
                // With no remote DB the connection falls back to unilateral. The caller always
                // passes a non-null remote target, so the empty name chooses the known branch,
                // which links the point to that target.
                HandleUnilateralConnection(localTargetCoreObject, remoteTargetCoreObject, remoteTargetCoreObject == null ? "Unspecific" : string.Empty, localDb);
                return;
            }

            // if the remote db doesn't have a conn point guid, create the connection
            var createdConnInfo = CreateProgConnPoints(localTargetCoreObject, remoteTargetCoreObject);
            // The local DB receives the local guid plus the remote guid as its partner. The remote
            // DB receives the same two guids swapped, so each DB names its own point first.
            SetConnPointGuidsToDbs(createdConnInfo, localDb, remoteDbCoreObject);
        }

        /// <summary>
        /// create the initial manual prog connection points in local and remote device
        /// </summary>
        /// <param name="localTargetCoreObject"></param>
        /// <param name="remoteTargetCoreObject"></param>
        /// <returns></returns>
        private IConnInfo CreateProgConnPoints(ICoreObject localTargetCoreObject, ICoreObject remoteTargetCoreObject)
        {
            // WorkingContext is null before Attach and after PreDetach; in that case this method
            // returns null.
            IConnFacade evvazaConnectionFacade = GetEvvazaConnectionFacade(WorkingContext);
            if (evvazaConnectionFacade == null)
            {
                return null;
            }
            var typeNameVersion = new NameVersion("ProgConnectionPoint", new DlcVersion(-1, -1, -1, -1));
            IConnInfo evvazaConnectionInfo = evvazaConnectionFacade.CreateConnectionInformation(
                typeNameVersion,
                localTargetCoreObject,
                remoteTargetCoreObject);
            // The custom argument is added before CreateConnection so that it is part of the info
            // used to create the connection.
            evvazaConnectionInfo.CustomArguments.Add("SkipEvvazaReadOnlyCheck", true);
            evvazaConnectionFacade.CreateConnection(evvazaConnectionInfo, false);
            // The returned info gives callers the created point objects, whose flags and guids are
            // written next.
            return evvazaConnectionInfo;
        }

        /// <summary>
        /// sets the guids of the created prog connection points to the local db and the remote db so that these connections can always belong to the same db
        /// </summary>
        /// <param name="createdConnInfo"></param>
        /// <param name="localDb"></param>
        /// <param name="remoteDb"></param>
        private static void SetConnPointGuidsToDbs(IConnInfo createdConnInfo, ICoreObject localDb, ICoreObject remoteDb)
        {
            var accessCode = new AttributeAccessCode();
            // The remote guid stays Guid.Empty when the info has no remote point, and
            // SetConnPointGuids then skips the partner attribute.
            var guidLocalProgConnPoint = createdConnInfo.LocalConnPointCoreObject.Guid;
            var guidRemoteProgConnPoint = Guid.Empty;
            if (createdConnInfo.RemoteConnPoint != null)
            {
                guidRemoteProgConnPoint = createdConnInfo.RemoteConnPointCoreObject.Guid;
            }
            if (accessCode.Code != AttributeAccessCode.AccessCode.AccessOK)
            {
                return;
            }
            if (localDb != null)
            {
                // localDb receives (local, remote). The call below passes the same guids swapped
                // for remoteDb.
                SetConnPointGuids(localDb, guidLocalProgConnPoint, guidRemoteProgConnPoint);
            }
            if (remoteDb == null)
            {
                return;
            }

            SetConnPointGuids(remoteDb, guidRemoteProgConnPoint, guidLocalProgConnPoint);
        }

        /// <summary>
        /// sets the guids from the prog. connection points to the db in an attribute of the guids of the connection points
        /// </summary>
        /// <param name="localDb"></param>
        /// <param name="guidLocalProgConnPoint"></param>
        /// <param name="guidRemoteProgConnPoint"></param>
        private static void SetConnPointGuids(ICoreObject localDb, Guid guidLocalProgConnPoint, Guid guidRemoteProgConnPoint)
        {
            // Guid.Empty values are skipped, so an existing attribute of that name is left
            // unchanged rather than cleared.
            if (guidLocalProgConnPoint != Guid.Empty)
            {
                SetGuidToDbAttribute(localDb, WizardAttributeNames.ConnPointGuid,
                    guidLocalProgConnPoint.ToString());
            }
            if (guidRemoteProgConnPoint != Guid.Empty)
            {
                SetGuidToDbAttribute(localDb, WizardAttributeNames.ConnPointGuidPartner,
                    guidRemoteProgConnPoint.ToString());
            }
        }

        private static IConnFacade GetEvvazaConnectionFacade(IWorkingContext workingContext)
        {
            if (workingContext == null)
            {
                return null;
            }
            // A failed load, or an object that isn't an IConnFacade, gives null through the as
            // cast.
            return workingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Connections.ConnFacade", false) as IConnFacade;
        }

        /// <summary>
        /// Finds a core object by its object name. Retrieving objects by name requires
        /// a complex SQL query. See method OucWizardConnectionsAttributeConverter.SubstituteIdsWithNames()
        /// for references.
        /// </summary>
        /// <param name="coreContext"></param>
        /// <param name="objectName"></param>
        /// <returns></returns>
        private static ICoreObject GetTargetCoreObjectByName(ICoreContext coreContext, string objectName)
        {
            // a quote would end the name literal of the query
            if (objectName != null && objectName.IndexOf('\'') >= 0)
                return null;

            // The query selects objects derived from CoreTarget whose core Name equals the
            // literal. A name containing a quote was rejected above because it would end the
            // literal early.
            string queryString = "USING Siemens.Automation.ObjectFrame SELECT target.OBJECTS FROM DERIVED(CoreTarget) target " +
                "WHERE target.ICoreAttributes.Name = '" + objectName + "'";

            IQueryExpression queryExpression = coreContext.Persistence.CreateQuery(queryString);

            if (queryExpression == null)
                return null;

            // When several controllers share the name, only the first returned id is used; an
            // empty result gives null.
            IList<ObjectId> objectIds = queryExpression.GetIds();

            if (objectIds.Count == 0)
                return null;

            return coreContext.LookupInstance(objectIds[0]);
        }


        /// <summary>
        /// A null or empty name returns null. ConvertSingleMatch reads that as "no local DB", and
        /// HandleBilateralConnection reads it as "no remote DB".
        /// </summary>
        private static ICoreObject GetDbCoreObjectByName(ICoreObject target, string objectName)
        {
            if (string.IsNullOrEmpty(objectName))
            {
                return null;
            }

            // a quote would end the name literal of the query
            if (objectName.IndexOf('\'') >= 0)
            {
                return null;
            }

            // The query goes from controller targets over SWObjectsBelongingToMe, limited to
            // DataBlockData, and filters blocks by core Name.
            string queryString = "USING Siemens.Automation.ObjectFrame USING Siemens.Automation.DomainModel USING Siemens.Welrator.Lang.Model.Blocks " +
                "SELECT block.OBJECTS FROM OBJECTS (DERIVED("+ ControllerTargetData.FullName +"))"
                + " target, target->SWObjectsBelongingToMe<DataBlockData> block" +
                " WHERE block.ICoreAttributes.Name = '" + objectName + "'";

            return GetDbCoreObjectByQuery(target, queryString);
        }

        private static ICoreObject GetDbCoreObjectByQuery(ICoreObject target, String queryString)
        {
            IQueryExpression queryExpression = target.Context.CreateQuery(queryString);

            if (queryExpression == null)
            {
                return null;
            }

            // Setting the start objects limits the query to the given controller, so a DB with the
            // same name on another controller is not returned.
            queryExpression.StartObjects = new List<ICoreObject>(1) { target };

            IList<ObjectId> objectIds = queryExpression.GetIds();
            if (objectIds.Count == 0)
            {
                return null;
            }
            return target.Context.LookupInstance(objectIds[0]);
        }

        private static void SetGuidToDbAttribute(ICoreObject dbCoreObject, string attribute, string guid)
        {
            if (dbCoreObject == null)
            {
                return;
            }
            // The guids are stored in the generic IExpandoInformationData set. If the DB has no
            // such set, nothing is written.
            var expandoInformationDataAttrSet = dbCoreObject.GetAttributeSet(typeof(IExpandoInformationData)) 
                as IGenericAttributeSet;
            if (expandoInformationDataAttrSet == null)
            {
                return;
            }
            expandoInformationDataAttrSet.SetAttribute(attribute, guid);
        }

        private static string GetGuidFromDbAttribute(ICoreObject dbCoreObject, string attribute)
        {
            if (dbCoreObject == null)
            {
                return string.Empty;
            }
            var expandoInformationDataAttrSet = dbCoreObject.GetAttributeSet(typeof(IExpandoInformationData)) 
                as IGenericAttributeSet;
            // A missing set or missing attribute gives an empty string, which
            // HandleBilateralConnection treats as not yet connected.
            if (expandoInformationDataAttrSet == null || expandoInformationDataAttrSet.GetAttribute(attribute) == null)
            {
                return string.Empty;
            }
            return expandoInformationDataAttrSet.GetAttribute(attribute).ToString();
        }

        internal static void SetDbToSubtypeComm(ICoreObject dbCoreObject)
        {
            var coreAttributes = dbCoreObject.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
            if (coreAttributes == null)
            {
                return;
            }

            // A subtype that already starts with the prefix is left alone, so calling this again
            // makes no change.
            if (coreAttributes.Subtype.StartsWith(CDbToCommSubtype))
            {
                return;
            }

            // The type object id is upper-cased with the invariant culture so that it can match
            // the upper-case constants. An id matching none of the cases leaves the subtype
            // unchanged.
            string typeId = ((ICoreTypeObjectAttributes)dbCoreObject
                                    .GetAttributeSet(typeof(ICoreTypeObjectAttributes)))
                                    .TypeObjectId.ToString().ToUpper(CultureInfo.InvariantCulture);

            switch (typeId)
            {
                case CTconIpV4TypeGuid:
                    coreAttributes.Subtype = CTconIpV4Subtype;
                    break;
                case CTconIpRfcTypeGuid:
                    coreAttributes.Subtype = CTconIpRfcSubtype;
                    break;
                case CTconConfiguredTypeGuid:
                    coreAttributes.Subtype = CTconConfiguredSubtype;
                    break;
                case CTconFdlTypeGuid:
                    coreAttributes.Subtype = CTconFdlSubtype;
                    break;
                case CTconIsOnativeTypeGuid:
                    coreAttributes.Subtype = CTconIsOnativeSubtype;
                    break;
                case CTconGlobalDbTypeGuid:
                    coreAttributes.Subtype = CTconGlobalSubtype;
                    break;
                case CTconParBlocknameTypeGuid:
                    coreAttributes.Subtype = CTconParSubtype;
                    break;
                case CTconParamBlocknameTypeGuid:
                    coreAttributes.Subtype = CTconParamSubtype;
                    break;
            }
        }

        private static ConnFlags GetConnFlags(ICoreObject connPoint)
        {
            // A missing IPersistentExpandoData set throws InvalidOperationException rather than
            // returning default flags.
            var propertySet = connPoint.GetAttributeSet(typeof(IPersistentExpandoData), false) 
                as IGenericAttributeSet;
            if (propertySet == null)
            {
                throw new InvalidOperationException("IPersistentExpandoData not found");
            }
            var flags = (ConnFlags)propertySet.GetAttribute("ConnCharacteristics");
            return flags;
        }

        private static void SetConnFlags(ICoreObject connPoint, ConnFlags flags)
        {
            var propertySet = connPoint.GetAttributeSet(typeof(IPersistentExpandoData), false) 
                as IGenericAttributeSet;
            if (propertySet == null)
            {
                throw new InvalidOperationException("IPersistentExpandoData not found");
            }

            // The flags are stored as a long under ConnCharacteristics, the same key that
            // GetConnFlags reads and casts back.
            propertySet.SetAttribute("ConnCharacteristics", (long)flags);
        }

        #endregion // IAttributeConverter Members
        #endregion

        #region Constants
        /// <summary>
        /// This prefix is shared by all the subtypes below. SetDbToSubtypeComm checks it to
        /// recognize DBs it has already converted.
        /// </summary>
        private const string CDbToCommSubtype = "DB.TO.COMM.";
        /// <summary>
        /// The type ids are written in upper case because the switch compares them against an
        /// upper-cased id.
        /// </summary>
        private const string CTconIpV4TypeGuid = "B8D6AFD0-9E46-432C-B322-FFE2A692A401";
        private const string CTconIpRfcTypeGuid = "CCF43043-7595-48F5-8AF0-2B0FD11D846C";
        private const string CTconConfiguredTypeGuid = "4DF15ADB-D912-4A3D-9BC9-629ACB6F7215";
        private const string CTconFdlTypeGuid = "95AF0EB7-DDD6-4BCE-A0E1-26AF326FBA7A";
        private const string CTconIsOnativeTypeGuid = "0000-0000";
        private const string CTconGlobalDbTypeGuid = "00000000-0000-0000-0000-000000000000";
        private const string CTconIpV4Subtype = CDbToCommSubtype + "TCON_IP_v4";
        private const string CTconIpRfcSubtype = CDbToCommSubtype + "TCON_IP_RFC";
        private const string CTconConfiguredSubtype = CDbToCommSubtype + "TCON_Configured";
        private const string CTconFdlSubtype = CDbToCommSubtype + "TCON_FDL";
        private const string CTconIsOnativeSubtype = CDbToCommSubtype + "TCON_ISOnative";
        private const string CTconGlobalSubtype = CDbToCommSubtype + "TCON_Global";
        private const string CTconParamBlocknameTypeGuid = "D04F4E22-2189-4BEB-B955-CA2DF566BCB6";
        private const string CTconParBlocknameTypeGuid = "1AA538C3-78C4-451B-8B89-F52F7530E13F";
        private const string CTconParSubtype = CDbToCommSubtype + "TCON_PAR";
        private const string CTconParamSubtype = CDbToCommSubtype + "TCON_Param";
        #endregion // Constants
    } // OucWizardConnectionsProgConnPointConverter

    #region AttributeNames
    /// <summary>
    /// These are the names of the expando attributes on DBs. ConnPointGuid holds the guid of the
    /// DB's own point, and ConnPointGuidPartner holds the guid of the point on the other side.
    /// </summary>
    internal static class WizardAttributeNames
    {
        internal const string ConnPointGuidPartner = "ConnPointGuidPartner";
        internal const string ConnPointGuid = "ConnPointGuid";
    }
    #endregion // AttributeNames
}
