using System;
using Siemens.Welrator.HwConfiguration.Connections.Model;
using Siemens.Welrator.Lang.Model.Blocks;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainModel;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Helpers;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Connections.Constants;
using Siemens.Welrator.HwConfiguration.Model;
using Siemens.Welrator.PlcLanguages.BlockLogic;

namespace Siemens.Welrator.Evvaza.Communications.Upload
{
    /// <summary>
    /// Implementation of the <see cref="IUpload"/> interface for wizard communication data.
    /// The connection definitions in the targets backpack will be extended by the missing information and written to the simatic backpack of the target.
    /// </summary>
    public class WizardUploadService : IDlc, IUpload, ICommandTarget, IDisposable, IPlcDataExportImport
    {
        #region constants

        private const string CDbToCommSubtype = "DB.TO.COMM.";

        /// <summary>
        /// GUID of the type object TCON_IP_v4
        /// </summary>
        private const string CTconIpV4TypeGuid = "B8D6AFD0-9E46-432C-B322-FFE2A692A401";

        /// <summary>
        /// GUID of the type object TCON_IP_RFC
        /// </summary>
        private const string CTconIpRfcTypeGuid = "CCF43043-7595-48F5-8AF0-2B0FD11D846C";

        /// <summary>
        /// GUID of the subtype TCON_Configured (used only in Centers in the old system, not used in VB)
        /// </summary>
        private const string CTconConfiguredTypeGuid = "4DF15ADB-D912-4A3D-9BC9-629ACB6F7215";

        /// <summary>
        /// GUID of the type object TCON_FDL
        /// </summary>
        private const string CTconFdlTypeGuid = "95AF0EB7-DDD6-4BCE-A0E1-26AF326FBA7A";

        /// <summary>
        /// Pseudo GUID which indicates an onative connection
        /// This 'Guid' is only none Guid because all characters must be a valid HEX digit!
        /// </summary>
        private const string CTconIsOnativeTypeGuid = "0000-0000";

        /// <summary>
        /// Guid of the Local Blocks in Class-S7 &lt; V5.5.
        /// </summary>
        private const string CTconGlobalDbTypeGuid = "00000000-0000-0000-0000-000000000000";

        /// <summary>
        /// new subtype in Class-DUINO TIA
        /// </summary>
        private const string CTconIpV4Subtype = "DB.TO.COMM.TCON_IP_v4";

        /// <summary>
        /// new subtype in Class-DUINO TIA
        /// </summary>
        private const string CTconIpRfcSubtype = "DB.TO.COMM.TCON_IP_RFC";

        /// <summary>
        /// new subtype in Class-DUINO TIA (used only in Centers in the old system, not used in VB)
        /// </summary>
        private const string CTconConfiguredSubtype = "DB.TO.COMM.TCON_Configured";

        /// <summary>
        /// new subtype in Class-DUINO TIA
        /// </summary>
        private const string CTconFdlSubtype = "DB.TO.COMM.TCON_FDL";

        /// <summary>
        /// new subtype in Class-DUINO TIA, ISO transport
        /// </summary>
        private const string CTconIsOnativeSubtype = "DB.TO.COMM.TCON_ISOnative";

        /// <summary>
        /// new subtype in Class-DUINO
        /// </summary>
        private const string CTconGlobalSubtype = "DB.TO.COMM.TCON_Global";

        /// <summary>
        /// GUID of the old type object TCON_Param for Block_Name.
        /// </summary>
        private const string CTconParamBlocknameTypeGuid = "D04F4E22-2189-4BEB-B955-CA2DF566BCB6";

        /// <summary>
        /// GUID of the type object TCON_Par for Block_Name.
        /// </summary>
        private const string CTconParBlocknameTypeGuid = "1AA538C3-78C4-451B-8B89-F52F7530E13F";

        /// <summary>
        /// new subtype TCON_Par for Block_Name
        /// </summary>
        private const string CTconParSubtype = "DB.TO.COMM.TCON_PAR";

        /// <summary>
        /// new subtype TCON_Param for Block_Name
        /// </summary>
        private const string CTconParamSubtype = "DB.TO.COMM.TCON_Param";

        #endregion constants

        #region fields

        private IWorkingContext m_WorkingContext;
        private bool m_DetachCalled;
        private bool m_PreDetachCalled;
        private bool m_Disposed;

        private ICoreObject m_UploadDevice;

        #endregion fields

        #region IDLC members

        bool IDlc.Attach(IWorkingContext workingContext)
        {
            if (workingContext == null)
                throw new ArgumentNullException("workingContext", "The parameter workingContext must not be null!");

            m_WorkingContext = workingContext;
            return true;
        }

        protected virtual void CheckForDetach()
        {
            // After either PreDetach or Detach the working context and class name are no longer
            // available.
            if (PreDetachCalled || DetachCalled)
            {
                throw new ObjectDisposedException("ConnectorService", "The object is already disposed!");
            }
        }

        public IWorkingContext WorkingContext
        {
            get
            {
                CheckForDetach();
                return m_WorkingContext;
            }
        }

        string IDlc.ClassName
        {
            get
            {
                CheckForDetach();
                return GetType().Name;
            }
        }

        IDlc IDlc.Clone(IWorkingContext workingContext)
        {
            return null;
        }

        PreDetachResults IDlc.CanUnload
        {
            get { return PreDetachResults.UnSupported; }
        }

        protected internal bool DetachCalled
        {
            get { return m_DetachCalled; }
            set { m_DetachCalled = value; }
        }

        protected internal bool PreDetachCalled
        {
            get { return m_PreDetachCalled; }
            set { m_PreDetachCalled = value; }
        }

        void IDlc.Detach()
        {
            // The flag is set before Dispose so CheckForDetach already rejects access during and
            // after disposal.
            m_DetachCalled = true;
            Dispose();
            m_WorkingContext = null;
        }

        void IDlc.PreDetach()
        {
            m_PreDetachCalled = true;
        }

        void IDlc.PostAttach()
        {
        }

        #endregion IDLC members

        #region IUpload Members

        long IUpload.CalculateTotalUploadSize(int id)
        {
            return 0;
        }

        bool IUpload.CanCalculateTotalUploadSize(int id)
        {
            return false;
        }

        void IUpload.Init(
            int id,
            ICommand command,
            IMessagePathFactory messagePathFactory,
            ILoadMessageHeadline loadMessageHeadline,
            ILoadConnection loadConnection,
            IDomainServiceProcessState domainServiceProcessState,
            ILoadData loadData)
        {
            var deviceData = default(ICoreObject);

            if (command != null && command.Arguments != null)
            {
                object o = command.Arguments["Destination4Load"];
                if (o != null)
                {
                    deviceData = o as ICoreObject;
                }
            }

            // Only device data of this exact runtime type is handled; any other destination leaves
            // the upload device unset, and Upload then does nothing.
            if ((deviceData == null) || (deviceData.GetType().FullName != "PE.Siemens.Welrator.HwConfiguration.Model.DeviceDataImplementation"))
            {
                return;
            }

            using (ICoreObjectCollection links = deviceData.GetLinkedObjects(DeviceData.LogicalElements))
            {
                // The first linked logical element that is a TargetData becomes the upload device;
                // later ones are ignored.
                for (int n = links.Count, i = 0; i < n; ++i)
                {
                    if (links[i].IsTypeOf(typeof(TargetData)))
                    {
                        m_UploadDevice = links[i];
                        break;
                    }
                }
            }
        }

        bool IUpload.PostUploadAction(int id)
        {
            return true;
        }

        /// <summary>
        /// Deserializes the communication definitions of the ECPlusUploader written into the WizardBackpackData and writes TCON_XXX FBs into source synchronization blocks
        /// </summary>
        bool IUpload.Upload(int id)
        {
            // Upload returns true even when nothing is done, so a missing context, device or
            // backpack never fails the load.
            if (m_WorkingContext == null)
                return true;

            if (m_UploadDevice == null || m_UploadDevice.IsDeleted)
                return true;

            var caller = m_UploadDevice.GetAttributeSet(typeof(IPersistentExpandoData), false) as IGenericAttributeSet;
            string serializedData = string.Empty;
            if (caller != null)
                serializedData = caller.GetAttribute("WizardBackpackData") as string;
            if (string.IsNullOrEmpty(serializedData))
                return true;

            // deserialize the connectiondefinitions
            var connectionDataList = new ConnectionDataListUpload(serializedData);

            // add missing information and write to backpack
            foreach (var connectionData in connectionDataList)
            {
                var localTarget = m_UploadDevice;

                ICoreObject localDb = null;
                // Classic systems find the DB by its number, others by its name, so the matching
                // id field of the connection data is used.
                if (WizardUtilities.IsSystemClassic(localTarget))
                {
                    localDb = GetDbCoreObjectByNumber(localTarget, connectionData.LocalSdtDbNumber);
                }
                else
                {
                    localDb = GetDbCoreObjectByName(localTarget, connectionData.LocalSdtDBId);
                }

                if (localDb != null)
                {
                    // The DB is marked as a communication block before the connection point is
                    // created, for both connection kinds.
                    SetDbToSubtypeComm(localDb);
                    string remoteTarget = connectionData.RemoteTargetName;
                    // These three partner names mean there is no partner device, so no bilateral
                    // link is attempted.
                    if (remoteTarget == "Broadcast" || remoteTarget == "Multicast" || remoteTarget == "Unspecific")
                    {
                        HandleUnilateralConnection(connectionData, localDb, localTarget, m_WorkingContext);
                    }
                    else
                    {
                        HandleBilateralConnection(connectionData, localDb, localTarget, m_WorkingContext);
                    }
                }
            }

            return true;
        }

        #endregion IUpload Members

        #region IDisposable Members

        public void Dispose()
        {
            // Passing the negated disposed flag makes a second Dispose a no-op.
            Dispose(!m_Disposed);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
            m_WorkingContext = null;
            m_UploadDevice = null;
            m_Disposed = true;
        }

        #endregion IDisposable Members

        #region internal methods

        /// <summary>
        /// If the remote device sets the connection this method handles the attachment of the local UDt
        /// </summary>
        private static void HandleBilateralConnection(ConnectionDataUpload connectionData, ICoreObject localDb, ICoreObject localTarget, IWorkingContext workingContext)
        {
            IConnInfo createdConnection = ProgConnPointHandler.CreateProgConnInfo(localTarget, null, workingContext);
            if (createdConnection == null)
            {
                return;
            }

            // The local DB records the GUID of the new connection point before any partner lookup,
            // so the DB stays tied to its point even when no partner device or partner DB is found
            // below.
            ProgConnPointHandler.SetReferenceConnPointGuidToUdt(localDb, createdConnection.LocalConnPointCoreObject);

            // The higher-node flag is written before the partner lookup for the same reason: every
            // created local point carries it, linked or not.
            SetHigherNodeFlag(connectionData, createdConnection);

            // The partner device is looked up by its name in the whole project; a missing partner
            // ends the method with only the local side prepared.
            ICoreObject remoteDeviceData = GetTargetCoreObjectByName(localTarget.Context, connectionData.RemoteTargetName);
            if (remoteDeviceData == null)
                return;

            ICoreObject remoteDb = null;
            if (WizardUtilities.IsSystemClassic(remoteDeviceData))
            {
                remoteDb = GetDbCoreObjectByNumber(remoteDeviceData, connectionData.RemoteSdtDbNumber);
            }
            else
            {
                remoteDb = GetDbCoreObjectByName(remoteDeviceData, connectionData.RemoteSdtDBId);
            }

            if (remoteDb == null)
                return;

            // The partner DB is also switched to a communication subtype, so both ends are marked
            // even if no partner connection point exists yet.
            SetDbToSubtypeComm(remoteDb);

            // The partner point is the one whose GUID the partner DB already references; without
            // it there is nothing to link to.
            ICoreObject partnersConnPoint = ProgConnPointHandler.GetConnPointAssignedToUdtStatic(remoteDb);
            if (partnersConnPoint == null)
                return;

            // The partner connection service is loaded without forcing; if it is not available the
            // local connection point stays created but unlinked.
            if (!(workingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Connections.Block.Base.ConnectionService", false) is IConnService connectionService))
                return;

            // Only link when the local point has no Conn2Conn partner yet, so an existing link
            // made elsewhere is never replaced.
            if (createdConnection.LocalConnPointCoreObject.GetLinkedObject(BlockConnectionPointData.Conn2Conn) == null) // if the local connpoint was not matched to a remote connpoint - create the connection
            {
                ProgConnPointHandler.UpdateConn2ConnLinks(connectionService, createdConnection.LocalConnPointCoreObject, partnersConnPoint);
            }
        }

        private static void SetHigherNodeFlag(ConnectionDataUpload data, IConnInfo createdConnection)
        {
            // Save higher nodes flag
            if (createdConnection.LocalConnPointCoreObject == null)
                return;

            IGenericAttributeSet expandoAttSetLocal = createdConnection.LocalConnPointCoreObject.GetAttributeSet(typeof(IPersistentExpandoData)) as IGenericAttributeSet;
            if (expandoAttSetLocal != null)
            {
                expandoAttSetLocal.SetAttribute("IsUsingHigherNode", data.IsUsingHigherNode);
            }
        }

        /// <summary>
        /// If no remote device can be found the connection is handled either as unilateral connection to an unknown remote LAD or as onative connection.
        /// </summary>
        private static void HandleUnilateralConnection(ConnectionDataUpload data, ICoreObject localDb, ICoreObject localTarget, IWorkingContext workingContext)
        {
            // Create local connpoint
            IConnInfo createdConnection = ProgConnPointHandler.CreateProgConnInfo(localTarget, null, workingContext);
            if (createdConnection == null)
            {
                return;
            }

            // Set higher nodes flag in createdConnection
            SetHigherNodeFlag(data, createdConnection);

            // Get conn flags from connPoint
            ConnFlags connFlags = ConnPointHandler.GetConnFlags(createdConnection.LocalConnPointCoreObject);

            // Reset connected flag and partner type flags
            connFlags &= ~(ConnFlags.Connected | ConnFlags.Broadcast | ConnFlags.Multicast | ConnFlags.Resource_R);

            // The flags are only written back when a remote name exists; otherwise the connection
            // point keeps its flags as created.
            if (!string.IsNullOrEmpty(data.RemoteTargetName))
            {
                // The character bits are replaced by the partner-name bit, meaning the partner is
                // known by name only.
                connFlags &= ~ConnFlags.ConnectionCharacter;
                connFlags |= ConnFlags.PartnerName;

                switch (data.RemoteTargetName)
                {
                    case "Broadcast":
                        connFlags |= ConnFlags.Broadcast;
                        break;

                    case "Multicast":
                        connFlags |= ConnFlags.Multicast;
                        break;

                    // An unspecific partner is stored as the Resource_R bit.
                    case "Unspecific":
                        connFlags |= ConnFlags.Resource_R;
                        break;
                }

                SetConnFlags(createdConnection.LocalConnPointCoreObject, connFlags);
            }

            // Set Guids to dbs
            SetConnPointGuidsToDbs(createdConnection, localDb, null);
        }

        /// <summary>
        /// Changes the subtype of the DB specified by localSdtDbNumber to DB_TO_COMM.
        /// </summary>
        private static void SetDbToSubtypeComm(ICoreObject dbCoreObject)
        {
            if (dbCoreObject == null)
                return;

            var coreAttributes = dbCoreObject.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;
            // A DB whose subtype already starts with the communication prefix is left as it is, so
            // repeated uploads do not change it again.
            if (coreAttributes == null || coreAttributes.Subtype.StartsWith(CDbToCommSubtype))
                return;

            string typeObjectId;
            Guid typetobject = ((ICoreTypeObjectAttributes)dbCoreObject.GetAttributeSet(typeof(ICoreTypeObjectAttributes))).TypeObjectId;
            // The type object GUID is compared as upper-case text without braces, matching the
            // form of the constants; a GUID matching none of them leaves the subtype unchanged.
            typeObjectId = typetobject.ToString().ToUpper(CultureInfo.InvariantCulture);

            switch (typeObjectId)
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

                // Guid.ToString never yields this short form, so this case is never hit by the
                // text produced above.
                case CTconIsOnativeTypeGuid:
                    coreAttributes.Subtype = CTconIsOnativeSubtype;
                    break;

                // An empty type object GUID marks the older local blocks and maps to the global
                // subtype.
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

        /// <summary>
        /// Sets the GUIDs of the local UDT and the localConnPoint to expando attribute in the UDT
        /// </summary>
        /// <param name="createdConnInfo"></param>
        /// <param name="localDb"></param>
        /// <param name="remoteDb"></param>
        /// <remarks>
        /// These are necessary to get info about connection state for the "b_Status" attribute and to identify what's remote to local!
        /// Is called at source synchronizing (where addresses are uploaded) and during connection creation
        /// </remarks>
        private static void SetConnPointGuidsToDbs(IConnInfo createdConnInfo, ICoreObject localDb, ICoreObject remoteDb)
        {
            AttributeAccessCode attributeAccessCode = new AttributeAccessCode();

            Guid createdUdtGuid = createdConnInfo.LocalConnPointCoreObject.Guid;
            Guid remoteUdtGuid = Guid.Empty;
            if (createdConnInfo.RemoteConnPoint != null)
            {
                remoteUdtGuid = createdConnInfo.RemoteConnPointCoreObject.Guid;
            }

            // A freshly created access code is checked here; any code other than none stops the
            // write of GUIDs.
            if (attributeAccessCode.Code != AttributeAccessCode.AccessCode.ACCESS_CODE_NONE)
            {
                return;
            }

            if (localDb != null)
            {
                SetConnPointGuids(localDb, createdUdtGuid, remoteUdtGuid);
            }

            if (remoteDb == null)
                return;

            // The partner DB gets the same two GUIDs in swapped order, so each DB sees itself as
            // local.
            SetConnPointGuids(remoteDb, remoteUdtGuid, createdUdtGuid);
        }

        /// <summary>
        /// Sets guids to db expando atributes
        /// </summary>
        private static void SetConnPointGuids(ICoreObject localDb, Guid guidLocalProgConnPoint, Guid guidRemoteProgConnPoint)
        {
            // Empty GUIDs are never written, so a missing partner leaves ConnPointGuidPartner
            // untouched rather than blanking it.
            if (guidLocalProgConnPoint != Guid.Empty)
            {
                SetGuidToDbAttribute(localDb, "ConnPointGuid", guidLocalProgConnPoint.ToString());
            }

            if (guidRemoteProgConnPoint != Guid.Empty)
            {
                SetGuidToDbAttribute(localDb, "ConnPointGuidPartner", guidRemoteProgConnPoint.ToString());
            }
        }

        /// <summary>
        /// Sets guid to db expando attribute
        /// </summary>
        private static void SetGuidToDbAttribute(ICoreObject dbCoreObject, string attribute, string guid)
        {
            if (dbCoreObject == null)
                return;

            var expandoDataAttribute = dbCoreObject.GetAttributeSet(typeof(IExpandoInformationData)) as IGenericAttributeSet;
            if (expandoDataAttribute == null)
                return;

            expandoDataAttribute.SetAttribute(attribute, guid);
        }

        /// <summary>
        /// Gets the target core object be name.
        /// </summary>
        private static ICoreObject GetTargetCoreObjectByName(ICoreContext coreContext, string objectName)
        {
            // A name containing a single quote would end the quoted literal in the query string,
            // so such names return null instead of building the query.
            if (objectName != null && objectName.IndexOf('\'') >= 0)
                return null;

            string queryString = "USING Siemens.Automation.ObjectFrame SELECT target.OBJECTS " +
                                  "FROM DERIVED(CoreTarget) target " +
                                  "WHERE target.ICoreAttributes.Name = '" + objectName + "'";
            IQueryExpression query = coreContext.Persistence.CreateQuery(queryString);
            if (query == null)
                return null;

            // Only the first match is used; if several targets share the name the others are
            // ignored.
            if (query.GetIds().Count != 0)
                return coreContext.LookupInstance(query.GetIds()[0]);
            return null;
        }

        /// <summary>
        /// Searches the db in the local target by its name.
        /// Named blocks may only exist in IMMs, hence this method is implemented here!
        /// </summary>
        /// <param name="target">
        /// The target object
        /// </param>
        /// <param name="objectName">
        /// Name of the db to be cheked
        /// </param>
        /// <returns>
        /// The connnection definition db object.
        /// </returns>
        private static ICoreObject GetDbCoreObjectByName(ICoreObject target, string objectName)
        {
            // Same rule as for targets: a quote in the name would break out of the quoted literal,
            // so no lookup is made.
            if (objectName != null && objectName.IndexOf('\'') >= 0)
                return null;

            string queryString =
                "USING Siemens.Automation.ObjectFrame USING Siemens.Automation.DomainModel USING Siemens.Welrator.Lang.Model.Blocks " +
                "SELECT block.OBJECTS FROM OBJECTS (DERIVED(" + ControllerTargetData.FullName + ")) target, " +
                "target->SWObjectsBelongingToMe<DataBlockData> block WHERE block.ICoreAttributes.Name = '" + objectName + "'";

            return GetDbCoreObjectByQuery(target, queryString);
        }

        /// <summary>
        /// Searches the db in the local target by its number.
        /// </summary>
        private static ICoreObject GetDbCoreObjectByNumber(ICoreObject target, string sdtNumber)
        {
            IBlockService blockService = (IBlockService)target.GetWorkingContext().DlcManager.Load("PlcLanguages.BlockLogic.BlockService");

            ICoreObject dbObject = WizardConnectorServiceBase.FindBlock(target, blockService, string.Empty, sdtNumber);
            return dbObject;
        }

        /// <summary>
        /// Sets the query string.
        /// </summary>
        private static ICoreObject GetDbCoreObjectByQuery(ICoreObject target, string queryString)
        {
            IQueryExpression query = target.Context.CreateQuery(queryString);
            if (query == null)
                return null;
            // The query starts from this target only, so DBs of other devices with the same name
            // are not found.
            query.StartObjects = new List<ICoreObject>(1) { target };

            if (query.GetIds().Count != 0)
                return target.Context.LookupInstance(query.GetIds()[0]);

            return null;
        }

        /// <summary>
        /// Writes conn flags to the persistent expando data of the conn point
        /// </summary>
        private static void SetConnFlags(ICoreObject connPoint, ConnFlags flags)
        {
            var expandoDataAttribute = connPoint.GetAttributeSet(typeof(IPersistentExpandoData), false) as IGenericAttributeSet;
            if (expandoDataAttribute == null)
            {
                // Writing flags requires the persistent expando set; its absence is treated as an
                // error rather than silently skipped.
                throw new InvalidOperationException("IPersistentExpandoData not found");
            }
            // The flags are stored as a long in the ConnCharacteristics attribute.
            expandoDataAttribute.SetAttribute("ConnCharacteristics", (long)flags);
        }

        #endregion internal methods

        #region ICommandTarget Members

        /// <summary>
        /// Determine, if the service works for the given commmand.
        /// </summary>
        /// <param name="command">
        /// The command to be executed.
        /// </param>
        /// <returns>
        /// True, if the services is responsible.
        /// </returns>
        public virtual bool IsResponsible(ICommand command)
        {
            if (command == null)
            {
                return false;
            }

            string commandId = command.CommandID;
            if (commandId == "OUCWiz.UnSubstituteLoadList")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Update the UI for the given command.
        /// </summary>
        /// <param name="command">
        /// The command to be executed.
        /// </param>
        /// <param name="updateUi">
        /// Interface to set states of the UI control.
        /// </param>
        /// <returns>
        /// True, if this command target is able to set the UI.
        /// </returns>
        public virtual bool UpdateCommandUI(ICommand command, ICommandUIUpdate updateUi)
        {
            if (updateUi == null)
            {
                throw new ArgumentNullException("updateUi");
            }

            updateUi.Enabled = true;

            return true;
        }

        /// <summary>
        /// The given command was executed.
        /// </summary>
        /// <param name="command">
        /// Command to be executed.
        /// </param>
        /// <returns>
        /// Returns the CommandResult for the now executed command.
        /// </returns>
        public virtual CommandResult Execute(ICommand command)
        {
            var commandResult = new CommandResult();
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            string commandId = command.CommandID;
            switch (commandId)
            {
                case "OUCWiz.UnSubstituteLoadList":
                    commandResult = Command_UnSubstituteLoadList((NameObjectCollection)command.Arguments);
                    break;

                default:
                    commandResult.ReturnCode = CommandReturnCodes.Unknown;
                    break;
            }

            return commandResult;
        }

        private CommandResult Command_UnSubstituteLoadList(NameObjectCollection arguments)
        {
            var commandResult = new CommandResult();

            if (arguments.Count <= 0)
            {
                return commandResult;
            }

            // A missing PLC argument or a detached service returns a result without a return code
            // set.
            if (!(arguments["Plc"] is ICoreObject plc) || m_WorkingContext == null)
            {
                return commandResult;
            }

            // The given PLC replaces the device chosen in Init, and Upload is run directly with id
            // -1.
            m_UploadDevice = plc;
            ((IUpload)this).Upload(-1);

            commandResult.ReturnCode = CommandReturnCodes.CommandExecuted;

            return commandResult;
        }

        /// <summary>
        /// Ask a TargetCommandUndoBehavior for the given command.
        /// </summary>
        /// <param name="command">
        /// The command to execute.
        /// </param>
        /// <returns>
        /// The undo behavior of the command.
        /// </returns>
        public virtual TargetUndoBehavior GetUndoBehavior(ICommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            string commandId = command.CommandID;
            // Only FindWay is reported as IgnoreBefore; every other command, including the one
            // handled here, has no undo support.
            if (commandId == "FindWay")
            {
                return TargetUndoBehavior.IgnoreBefore;
            }

            return TargetUndoBehavior.UndoNotSupported;
        }

        /// <summary>
        /// Create the macro for the given command.
        /// </summary>
        /// <param name="command">
        /// The command to be created as macro.
        /// </param>
        /// <returns>
        /// The macro as string.
        /// </returns>
        public string CreateMacro(ICommand command)
        {
            return null;
        }

        /// <summary>
        /// Returns the localized description for the given command.
        /// Each method must be implemented even if an empty string will be returned in most of the cases.
        /// </summary>
        /// <param name="command">
        /// </param>
        /// <param name="simpleDescription">
        /// Returns the localized simple description or null.
        /// </param>
        /// <param name="detailedDescription">
        /// Returns the localized detailed description or null.
        /// </param>
        /// <param name="tooltipText">
        /// Returns the localized text for the tooltip or null.
        /// </param>
        public virtual void GetDescription(ICommand command, out MultiLanguageString simpleDescription, out MultiLanguageString detailedDescription, out MultiLanguageString tooltipText)
        {
            simpleDescription = null;
            detailedDescription = null;
            tooltipText = null;
        }

        #endregion ICommandTarget Members

        #region IPlcDataExportImport Members

        public void PreExport(NameObjectCollection arguments)
        {
        }

        public void PostExport(NameObjectCollection arguments)
        {
        }

        public void PreImport(NameObjectCollection arguments)
        {
        }

        public void PostImport(NameObjectCollection arguments)
        {
            IList<ICoreObject> importedObjects = null;
            if (arguments.TryGetValue("ImportedBlocks", out importedObjects) && (importedObjects != null))
            {
                foreach (var importedSdtDb in importedObjects)
                {

                    //die UDTs wenn vorhanden nachtragen (nach dem Uebersteuern beim Laden von Software, zu dem Zeitpunkt steht im Expando im Sdt-Db noch keine Guids)
                    var localUdtObject = ProgConnPointHandler.GetConnPointAssignedToUdtStatic(importedSdtDb);

                    if (localUdtObject == null)
                    {
                        //Udt nicht gefunden, man koennte jetzt einen anlegen, wenn die Daten aber ohnehin nicht aus Classinger Kommunikation kommen, ist das heikel!
                        Guid localUdtGuid;
                        // When no connection point is assigned, one is recreated only if the DB
                        // still stores a valid reference GUID; the recreated point reuses that
                        // GUID.
                        if (Guid.TryParse(ProgConnPointHandler.GetReferenceConnPointGuidFromUdt(importedSdtDb), out localUdtGuid))
                        {
                            localUdtObject = ProgConnPointHandler.CreateProgConnInfoWithGuid(importedSdtDb.GetTarget(), localUdtGuid, null, importedSdtDb.GetWorkingContext())?.LocalConnPointCoreObject;
                            if (localUdtObject == null)
                            {
                                continue;
                            }
                            
                        }
                        else
                        {
                            continue;
                        }


                    }
                    Guid remoteUdtGuid;
                    // The partner is found by the partner GUID stored in the imported DB; an
                    // unparsable or unknown GUID leaves this block unlinked.
                    if (Guid.TryParse(ProgConnPointHandler.GetRemoteConnPointGuidFromUdt(importedSdtDb), out remoteUdtGuid))
                    {
                        ICoreObject[] foundObjects = importedSdtDb.Context.Persistence.ProjectContext.LookupInstanceByGuid(remoteUdtGuid);
                        if (foundObjects != null && foundObjects.Length>0)
                        {
                            IConnService connService = importedSdtDb.GetWorkingContext().DlcManager.Load("Siemens.Welrator.HwConfiguration.Connections.Block.Base.ConnectionService") as IConnService;
                            if (connService == null)
                            {
                                // Without the connection service the remaining imported blocks are
                                // not processed at all.
                                return;
                            }
                            // Only the first object found for the partner GUID is linked.
                            ProgConnPointHandler.UpdateConn2ConnLinks(connService, localUdtObject, foundObjects[0]);
                        }

                    }
                }

            }

        }

        /// <summary>
        /// Connections shouldn't need additional data.
        /// </summary>
        public void ExportAdditonalDataFor(ICoreObject coreObject, XmlWriter writer)
        {
        }

        /// <summary>
        /// Connections shouldn't need additional data.
        /// </summary>
        public void ImportAdditionalDataFor(ICoreObject coreObject, XmlReader reader)
        {
        }

        #endregion IPlcDataExportImport Members
    }
}
