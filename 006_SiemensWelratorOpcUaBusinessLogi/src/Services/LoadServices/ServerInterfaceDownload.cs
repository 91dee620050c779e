/*
 * Downloads the compiled OPC UA server interfaces of a station into the target's OMS object tree.
 * It works either over an online client session inside a transaction, or through a card reader
 * slot without one. The load framework calls Init to hand over the connection and session, then
 * Download, whose result PostDeviceDownload reports back. Download checks a feature bit on the
 * station configuration, collects the server configuration objects, ensures the AS root, add-on
 * configuration and OPC UA add-on exist, clears the add-on's children, and rebuilds one object per
 * compiled interface. Cleanup then releases the held OMS objects, ends any transaction, and on
 * success writes each compiled interface back to its project object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.MetaDataBasics.Impl;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.Library.Interfaces;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.OMSPlus.Managed;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.Lang.PLInterface;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.Model;
using Siemens.Automation.Utilities;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.SwServices.CompileServices;
using Siemens.Automation.ObjectFrame.Utilities;
using Object = Siemens.Automation.OMSPlus.Managed.Object;
using OmsValueType = Siemens.Automation.OMSPlus.Managed.ValueType;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.LoadServices
{
    /// <summary>
    /// Contains OMS methods to download the server interface.
    /// </summary>
    internal class ServerInterfaceDownload : Siemens.Welrator.HwConfiguration.Basics.Basics.DlcBase, Siemens.Automation.DomainServices.IDownload
    {
        #region Fields

        /// <summary>
        /// Loaded in PostAttach; used only to fetch the station's configuration object whose
        /// OpcUaFeatures attribute decides whether this class acts at all.
        /// </summary>
        private IEvvazaBasicsFacade m_EvvazaBasicsFacade;
        /// <summary>
        /// Resolved in PostAttach through the OPC UA service; supplies the server configuration
        /// objects to download and the server folder used for feedback messages. When null,
        /// DownloadOpcUa returns false.
        /// </summary>
        private IObjectFrameNavigationService m_ObjectFrameNavigationService;
        private IMessagePathFactory m_MessagePathFactory;
        /// <summary>
        /// Set by Init; PrintFeedbackMessage returns null while this or the message path factory is
        /// missing, and its CardReaderSlot selects the card reader path.
        /// </summary>
        private ILoadConnection m_LoadConnection;
        protected ICommand m_Command;
        /// <summary>
        /// Taken from the load connection in Init; every OMS lookup, creation, download and
        /// transaction goes through this session and its proxy object root.
        /// </summary>
        private ClientSession m_ClientSession;
        /// <summary>
        /// The OMS objects below are held between steps of one download and disposed again by
        /// Cleanup.
        /// </summary>
        private Object m_ASRoot;
        private Object m_AddOnConfiguration;
        private Object m_OpcUaAddOn;
        private Object m_ASMBinary;
        private Object m_DataMapping;
        /// <summary>
        /// Response extension and transaction object are created by CreateTransactionObject and
        /// passed by reference to StartTransaction and EndTransaction.
        /// </summary>
        private Object m_TransactionResponseExtension;
        private Object m_TransactionObject;
        /// <summary>
        /// Stays -1 until StartTransaction fills it in; EndTransaction receives it by reference.
        /// </summary>
        private int m_TransactionRequestID = -1;

        /// <summary>
        /// Offsets added to a compiled interface RID to derive its child RIDs; for an interface RID
        /// of 1000 the ASM binary gets 1001, the data mapping 1002 and the ES data 1003.
        /// </summary>
        private const uint c_AsmBinaryRid = 1;
        private const uint c_DataMappingRid = 2;
        private const uint c_ESDataRid = 3;
        /// <summary>
        /// Result of the last Download call, read by PostDeviceDownload.
        /// </summary>
        private bool m_Success;

        /// <summary>
        /// Fixed RIDs under which the AS root, add-on configuration and OPC UA add-on are looked up
        /// and, when missing, created.
        /// </summary>
        private const uint c_AsRootRid = 1;
        private const uint c_AddOnConfigurationRid = 22;
        private const uint c_OpcUaAddOnRid = 133;
        /// <summary>
        /// Class RIDs passed to CreateChildObject or GetClassFromID when an object of that kind has
        /// to be created.
        /// </summary>
        private const uint c_AsRootClassRid = 2478;
        private const uint c_AddOnConfigurationClassRid = 8459;
        private const uint c_OpcUaAddOnClassRid = 8421;
        private const uint c_ServerInterfaceClassRid = 8422;
        private const uint c_AsmBinaryClassRid = 8426;
        private const uint c_ESDataClassRid = 8428;
        private const uint c_DataMappingClassRid = 8431;
        private const uint c_TransactionClassRid = 1700;
        /// <summary>
        /// Passed as the force argument to DownloadObject and DeleteObjectRemote.
        /// </summary>
        private const byte c_DoNotForceDownload = 1;

        /// <summary>
        /// Attribute ids read or written on the OMS objects through GetVariable and SetVariable.
        /// </summary>
        private const uint c_DoNotDownloadAid = 8423;
        private const uint c_ThumbprintAid = 8425;
        private const uint c_AsmBinaryBufferAid = 8427;
        private const uint c_ESDataTimeStampAid = 8429;
        private const uint c_ESDataBufferAid = 8430;
        private const uint c_DataMappingBufferAid = 8432;
        private const uint c_LoadMemorySizeAid = 2454;
        private const uint c_LastModifiedAid = 2453;
        private const uint c_TransactionDataAid = 1702;
        /// <summary>
        /// Number of thumbprint bytes SetThumbprintValue copies, so a non-empty thumbprint must
        /// hold at least this many bytes.
        /// </summary>
        private const uint c_ThumbprintSize = 32;

        /// <summary>
        /// Suffixes appended to the server interface object name; an interface named Srv yields
        /// children Srv_ASMBinary, Srv_DataMapping and Srv_ESData.
        /// </summary>
        private const string s_ESData = "_ESData";
        private const string s_ASMBinary = "_ASMBinary";
        private const string s_DataMapping = "_DataMapping";
        /// <summary>
        /// Names of the expando attributes from which the compiled interface is read and into which
        /// it is written back with its download time.
        /// </summary>
        private const string s_CompiledInterfaceBlobAttribute = "CompiledInterfaceBlob";
        private const string s_LastDownloadedAttribute = "LastDownloaded";
        /// <summary>
        /// Header cell created by the empty-message call to PrintFeedbackMessage; later success and
        /// failure messages are logged under it.
        /// </summary>
        private IMessageCell m_ServerFolderMessageCell;
        private const string s_SuccessMessageId = "Download_SuccessServerInterfaces";
        private const string s_FailedMessageId = "Download_FailedServerInterfaces";
        private ICoreObject m_ServerFolder;
        /// <summary>
        /// Built anew by each download path, read by CreateAndDownloadServerInterfaceObject calls
        /// and by Cleanup, which resets it to null.
        /// </summary>
        private Dictionary<ICoreObject, CompiledServerInterface> m_ObjectsToDownload;
        /// <summary>
        /// Set once the first compiled interface has been marked primary, so exactly one interface
        /// per download is primary.
        /// </summary>
        private bool m_PrimaryInterfaceSet;
        /// <summary>
        /// True once any collected interface has IncludeForDownload set; without it even the
        /// primary interface gets no ASM binary or data mapping.
        /// </summary>
        private bool m_EnabledInterfaceExists;
        #endregion

        #region Overrides

        /// <summary>
        /// Cloning is not supported; null is returned for every working context.
        /// </summary>
        public override IDlc Clone(IWorkingContext workingContext) { return null; }
        public override void PostAttach()
        {
            // Each null-conditional step leaves the field null when the DLC or service is not
            // available instead of throwing.
            m_EvvazaBasicsFacade = WorkingContext?.DlcManager?.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade") as IEvvazaBasicsFacade;
            IOpcUaService opcUaService = (WorkingContext?.DlcManager?.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider)?.GetService(typeof(IOpcUaService)) as IOpcUaService;
            m_ObjectFrameNavigationService = opcUaService?.ServiceFactory?.GetService<IObjectFrameNavigationService>();
            // The base attach runs after the services are resolved.
            base.PostAttach();
        }
        #endregion

        #region IDownload Implementation

        /// <summary>
        /// Only the command, message path factory and load connection are kept; loadConnection must
        /// not be null because its ClientSession is read directly.
        /// </summary>
        public void Init(int id, ICommand command, IMessagePathFactory messagePathFactory, ILoadMessageHeadline loadMessageHeadline, ILoadConnection loadConnection, IDomainServiceProcessState domainServiceProcessState, ILoadData loadData, ILoadCommonData loadCommonData)
        {
            m_Command = command;
            m_MessagePathFactory = messagePathFactory;
            m_LoadConnection = loadConnection;
            m_ClientSession = loadConnection.ClientSession;
        }

        /// <summary>
        /// No size estimate is offered, so CalculateTotalDownloadSize reports 0.
        /// </summary>
        public bool CanCalculateTotalDownloadSize(int id) { return false; }

        public long CalculateTotalDownloadSize(int id) { return 0; }

        /// <summary>
        /// These phases have no work here and report success.
        /// </summary>
        public bool PreDeviceDownload(int id) { return true; }

        public bool PreTargetDownload(int id) { return true; }

        public bool PostTargetDownload(int id) { return true; }

        /// <summary>
        /// Reports success only when a session was handed over in Init and the last Download
        /// succeeded.
        /// </summary>
        public bool PostDeviceDownload(int id) { return ((m_ClientSession != null) && (m_Success)); }

        public void Dispose() { }

        public bool Download(int id)
        {
            // The result is stored so that PostDeviceDownload can report it later.
            return this.m_Success = DownloadOpcUa();
        }

        internal IMessageCell PrintFeedbackMessage(ICoreObject co, string messageId, IMessageCell parent = null, params object[] parameters)
        {
            // Without connection or factory nothing is logged and callers receive a null cell.
            if (m_LoadConnection == null || m_MessagePathFactory == null)
                return null;
            
            // A given parent cell nests the message; otherwise the cell of the object under the SW
            // category is used. The chosen cell is returned so callers can nest later messages
            // under it.
            var messagePath = parent ?? m_MessagePathFactory.GetMessageCell(co as IBrowsable, "SW");

            m_MessagePathFactory.FeedbackContext.Log("Welrator.OpcUa.Feedback", messageId, m_MessagePathFactory.DisplayStrategy, new MessageCellParameters(null, "", false, parameters), null, messagePath);

            return messagePath;
        }

        #endregion

        #region OMS Download

        /// <summary>
        /// Downloads OPC UA data for the target station.
        /// </summary>
        private bool DownloadOpcUa()
        {
            // A station without the feature bit counts as done, not as failed.
            if (!ResponsibleForServerInterfaceDownload())
                return true;

            // The offline target's Id, as a string, selects the station whose server configuration
            // objects are listed.
            List<ICoreObject> serverInterfaces = 
                m_ObjectFrameNavigationService?.GetServerConfigurationObjects(m_LoadConnection?.OfflineTarget?.Id.ToString())?.ToList();
            // A missing navigation service or target yields null here and the download fails.
            if (serverInterfaces == null)
                return false;

            // These flags are fields, so they are reset on each call before either path fills them
            // again.
            m_PrimaryInterfaceSet = false;
            m_EnabledInterfaceExists = false;

            // A card reader slot on the connection selects the offline path; otherwise the online
            // session path runs.
            return m_LoadConnection?.CardReaderSlot != null
                ? this.CardReaderDownload(serverInterfaces)
                : this.OnlineDownload(serverInterfaces);
        }

        /// <summary>
        /// Order: validate or create the root objects, create and start the transaction, clear the
        /// add-on, collect compiled interfaces, then create and download each one. Every failure
        /// returns through Cleanup(false), which ends the transaction without commit.
        /// </summary>
        private bool OnlineDownload(List<ICoreObject> serverInterfaces)
        {
            if (!ValidateOmsStructure())
                return Cleanup(false);
            
            // The transaction object must exist before StartTransaction, which takes it by
            // reference together with the request id and response extension.
            Error error = CreateTransactionObject();
            if (error.Failed)
                return Cleanup(false);

            error = m_ClientSession.StartTransaction(m_TransactionObject, ref m_TransactionRequestID, ref m_TransactionResponseExtension);
            if (error.Failed)
                return Cleanup(false);

            m_ServerFolder = m_ObjectFrameNavigationService?.GetOpcUaServerFolder(m_LoadConnection?.OfflineTarget);
            // Existing children are removed before rebuilding, so afterwards only the interfaces
            // collected below remain under the add-on.
            if (GetChildObjects(m_OpcUaAddOn).Count > 0)
            {
                error = ClearOpcUaAddonContents();
                if (error.Failed)
                {
                    // The error code is passed as the message parameter for the failure text.
                    PrintFeedbackMessage(m_ServerFolder, s_FailedMessageId, m_ServerFolderMessageCell, error.Code.ToString());
                    return Cleanup(false);
                }
            }

            // With no interfaces the cleared add-on is committed, leaving it empty on the target.
            if (serverInterfaces.Count == 0)
                return Cleanup(true);

            // An empty message id logs the header entry for the server folder and keeps its cell
            // for later messages.
            m_ServerFolderMessageCell = PrintFeedbackMessage(m_ServerFolder, String.Empty);

            m_ObjectsToDownload = new Dictionary<ICoreObject, CompiledServerInterface>();
            // Interfaces whose expando data holds no readable compiled blob are skipped. The first
            // one that has a blob becomes primary even if it is disabled; with A (no blob), B
            // (disabled), C (enabled), B is primary and, since C is enabled, B still gets binary
            // and mapping.
            for (int i = 0; i < serverInterfaces.Count; i++)
            {
                ICoreObject serverInterface = serverInterfaces[i];
                CompiledServerInterface serverInterfaceObject;
                if (GetCompiledServerInterface(serverInterface, out serverInterfaceObject))
                {
                    if (!m_PrimaryInterfaceSet)
                    {
                        serverInterfaceObject.IsPrimaryInterface = true;
                        m_PrimaryInterfaceSet = true;
                    }

                    if (!m_EnabledInterfaceExists && ServerInterfaceIsEnabled(serverInterface))
                    {
                        m_EnabledInterfaceExists = true;
                    }

                    // Dictionary.Add throws if the same core object is listed twice.
                    m_ObjectsToDownload.Add(serverInterface, serverInterfaceObject);
                }
            }

            foreach (var serverInterface in m_ObjectsToDownload.Keys)
            {
                // The first failing interface stops the loop and the transaction is ended with
                // commit false.
                error = CreateAndDownloadServerInterfaceObject(serverInterface, m_ObjectsToDownload[serverInterface]);
                if (error.Failed)
                {
                    PrintFeedbackMessage(m_ServerFolder, s_FailedMessageId, m_ServerFolderMessageCell, error.Code.ToString());
                    return Cleanup(false);
                }
            }

            // Success is reported only after every interface was created and downloaded.
            PrintFeedbackMessage(m_ServerFolder, s_SuccessMessageId, m_ServerFolderMessageCell);
            return Cleanup(true);
        }

        /// <summary>
        /// Mirrors OnlineDownload but starts no transaction, builds missing root objects only in
        /// the proxy tree, and creates interface objects without downloading them.
        /// </summary>
        private bool CardReaderDownload(List<ICoreObject> serverInterfaces)
        {
            Error error = new Error(ErrorCode.TicClassIDNotFound);

            // Unlike the online path, the AS root must already exist here; only the two add-on
            // objects are created when missing.
            if (!ValidateCardReaderStructure())
                return Cleanup(false);

            m_ServerFolder = m_ObjectFrameNavigationService?.GetOpcUaServerFolder(m_LoadConnection?.OfflineTarget);
            if (GetChildObjects(m_OpcUaAddOn).Count > 0)
            {
                error = ClearOpcUaAddonContents();
                if (error.Failed)
                {
                    PrintFeedbackMessage(m_ServerFolder, s_FailedMessageId, m_ServerFolderMessageCell, error.Code.ToString());
                    return Cleanup(false);
                }
            }

            if (serverInterfaces.Count == 0)
                return Cleanup(true);

            m_ServerFolderMessageCell = PrintFeedbackMessage(m_ServerFolder, String.Empty);

            m_ObjectsToDownload = new Dictionary<ICoreObject, CompiledServerInterface>();
            for (int i = 0; i < serverInterfaces.Count; i++)
            {
                ICoreObject serverInterface = serverInterfaces[i];
                CompiledServerInterface serverInterfaceObject;
                if (GetCompiledServerInterface(serverInterface, out serverInterfaceObject))
                {
                    if (!m_PrimaryInterfaceSet)
                    {
                        serverInterfaceObject.IsPrimaryInterface = true;
                        m_PrimaryInterfaceSet = true;
                    }

                    if (!m_EnabledInterfaceExists && ServerInterfaceIsEnabled(serverInterface))
                    {
                        m_EnabledInterfaceExists = true;
                    }

                    m_ObjectsToDownload.Add(serverInterface, serverInterfaceObject);
                }
            }

            // The add-on is first asked whether it accepts a child of the server interface class;
            // a refusal aborts before any interface object is created.
            using (Composition composition = new Composition())
            {
                error = m_OpcUaAddOn.CanAddChildObject(new Rid(c_ServerInterfaceClassRid), composition);
                if (error.Failed)
                {
                    PrintFeedbackMessage(m_ServerFolder, s_FailedMessageId, m_ServerFolderMessageCell, error.Code.ToString());
                    return Cleanup(false);
                }

                foreach (var serverInterface in m_ObjectsToDownload.Keys)
                {
                    // Passing false skips DownloadObject, so objects are only built in the proxy
                    // tree.
                    error = CreateAndDownloadServerInterfaceObject(serverInterface, m_ObjectsToDownload[serverInterface], false);
                    if (error.Failed)
                    {
                        PrintFeedbackMessage(m_ServerFolder, s_FailedMessageId, m_ServerFolderMessageCell, error.Code.ToString());
                        return Cleanup(false);
                    }
                }
            }

            PrintFeedbackMessage(m_ServerFolder, s_SuccessMessageId, m_ServerFolderMessageCell);
            return Cleanup(true);
        }

        /// <summary>
        /// Does the cleanup for this class.
        /// </summary>
        /// <param name="commit">true - if the data should be downloaded, false if downloading has to be aborted.</param>
        private bool Cleanup(bool commit)
        {
            // The held OMS objects are released before the transaction is ended, on both paths and
            // on success and failure alike.
            ReleaseManagedObject(m_ASRoot);
            ReleaseManagedObject(m_AddOnConfiguration);
            ReleaseManagedObject(m_OpcUaAddOn);
            ReleaseManagedObject(m_ASMBinary);
            ReleaseManagedObject(m_DataMapping);

            // Transaction is only ever started by the online path, so on the card reader path this
            // branch is skipped and the compiled objects are stored below when committing.
            if (m_ClientSession.IsInTransaction)
            {
                // The transaction is committed or rolled back according to commit; compiled
                // interfaces are written back only when the end succeeded and commit was
                // requested.
                Error error = m_ClientSession.EndTransaction(commit, ref m_TransactionRequestID, ref m_TransactionResponseExtension);
                if (error.Succeeded && commit)
                {
                    if (m_ObjectsToDownload != null)
                    {
                        foreach (var kvp in m_ObjectsToDownload)
                        {
                            // Clearing NextDownloadForced before the write-back stores the flag in
                            // the project object together with LastDownloaded.
                            kvp.Value.NextDownloadForced = false;
                            UpdateServerInterfaceCoreObject(kvp.Key, kvp.Value);
                        }
                    }
                }

                // The result is true only when commit was requested and EndTransaction succeeded.
                m_ObjectsToDownload = null;
                return error.Succeeded && commit;
            }

            // Card reader path: with no transaction to end, commit alone decides whether the
            // compiled interfaces are written back.
            if (commit && m_ObjectsToDownload != null)
            {
                foreach (var kvp in m_ObjectsToDownload)
                {
                    kvp.Value.NextDownloadForced = false;
                    UpdateServerInterfaceCoreObject(kvp.Key, kvp.Value);
                }
            }

            m_ObjectsToDownload = null;
            return commit;
        }

        /// <summary>
        /// Requires both the server configuration data and the expando attribute set; otherwise
        /// nothing is written.
        /// </summary>
        private void UpdateServerInterfaceCoreObject(ICoreObject serverInterface, CompiledServerInterface compiledInterface)
        {
            if (!(serverInterface.GetAttributeSet(typeof(IOpcUaServerConfigurationData)) is IOpcUaServerConfigurationData))
                return;

            if (!(serverInterface.GetAttributeSet(typeof(IOpcUaExpandoData)) is IGenericAttributeSet expandoData))
                return;

            // The compiled interface is serialized into a new blob, which replaces the stored
            // CompiledInterfaceBlob; the next download reads this updated state through
            // GetCompiledServerInterface.
            CoreBlob coreBlob = new CoreBlob();
            using (Stream stream = coreBlob.GetStream(default(BlobMode), FileAccess.Write))
            {
                compiledInterface.ToStream(stream, false);
                expandoData.SetAttribute(s_CompiledInterfaceBlobAttribute, coreBlob);
                expandoData.SetAttribute(s_LastDownloadedAttribute, compiledInterface.LastDownloaded);
            }
        }

        /// <summary>
        /// Without an offline target or its configuration object the class is not responsible and
        /// the download is treated as done.
        /// </summary>
        private bool ResponsibleForServerInterfaceDownload()
        {
            if (m_LoadConnection?.OfflineTarget == null)
                return false;
            
            IConfigBase configObject = m_EvvazaBasicsFacade?.GetConfigObject(m_LoadConnection?.OfflineTarget);
            if (configObject == null)
                return false;

            // OpcUaFeatures defaults to 0, so a missing attribute means not responsible. Only the
            // bit with value 4 is checked: 5 passes, 3 does not.
            int opcUaFeatures = configObject.AttributeAccess.GetAnyAttribute<int>("OpcUaFeatures", new AttributeAccessCode(), 0);
            return (opcUaFeatures & 4) != 0;
        }

        /// <summary>
        /// An interface without server configuration data counts as disabled.
        /// </summary>
        private bool ServerInterfaceIsEnabled(ICoreObject serverInterface)
        {
            if (!(serverInterface.GetAttributeSet(typeof(IOpcUaServerConfigurationData)) is IOpcUaServerConfigurationData serverInterfaceData))
                return false;

            return serverInterfaceData.IncludeForDownload;
        }

        /// <summary>
        /// Collects the parent's direct children by advancing the iterator until CurrentObject is
        /// null. Returns null when the iterator cannot be initialised, and an empty list when there
        /// are no children.
        /// </summary>
        private IList<Object> GetChildObjects(Object parent)
        {
            Iterator iterator = new Iterator();
            Error error = iterator.InitForEachChildIterator(parent);
            if (error.Failed)
                return null;

            IList<Object> children = new List<Object>();
            while (iterator.CurrentObject != null)
            {
                Object child = iterator.CurrentObject;
                children.Add(child);
                iterator.Next();
            }

            return children;
        }

        /// <summary>
        /// Releases an OMS object.
        /// </summary>
        /// <param name="managedObject">The object to release.</param>
        private void ReleaseManagedObject(Object managedObject)
        {
            // Disposing releases the OMS object held by the caller's field.
            if (managedObject != null)
            {
                managedObject.Dispose();
                managedObject = null;
            }
        }

        /// <summary>
        /// Validates if the needed OMS objects are present.
        /// </summary>
        /// <returns>true - if everything is present, false otherwise.</returns>
        private bool ValidateOmsStructure()
        {
            // Each step creates its object when the lookup fails; the order matters because later
            // objects are downloaded into parents ensured by earlier steps.
            if (!GetASRoot())
                return false;

            if (!GetAddOnConfiguration())
                return false;

            if (!GetOpcUaAddOn())
                return false;

            return true;
        }

        private bool ValidateCardReaderStructure()
        {
            // The card reader path works only on the proxy object root; nothing here is
            // downloaded.
            Object clientSessionObjectRoot = m_ClientSession?.ProxyObjectRoot;
            if (clientSessionObjectRoot == null)
                return false;

            // One placement hint is shared by both creations below.
            ObjectPlacement placement = new ObjectPlacement(){NewPosition = PlacementHint.DontCare};
            Error error = clientSessionObjectRoot.GetObjectFromID(c_AsRootRid, ref m_ASRoot);
            if (!error.Succeeded)  return false;

            // A missing add-on configuration is created under the AS root with its fixed RID and
            // name.
            error = clientSessionObjectRoot.GetObjectFromID(c_AddOnConfigurationRid, ref m_AddOnConfiguration);
            if (!error.Succeeded)
            {
                using (Composition comp = new Composition())
                {
                    error = m_ASRoot.CreateChildObject(new Rid(c_AddOnConfigurationClassRid), ref m_AddOnConfiguration, comp, placement, new Rid(c_AddOnConfigurationRid));
                    if (!error.Succeeded) return false;
                    m_AddOnConfiguration.Name = "AddOnConfiguration";
                }
            }

            // A missing OPC UA add-on is created under the add-on configuration with its fixed RID
            // and name.
            error = clientSessionObjectRoot.GetObjectFromID(c_OpcUaAddOnRid, ref m_OpcUaAddOn);
            if (!error.Succeeded)
            {
                using (Composition comp = new Composition())
                {
                    error = m_AddOnConfiguration.CreateChildObject(new Rid(c_OpcUaAddOnClassRid), ref m_OpcUaAddOn, comp, placement, new Rid(c_OpcUaAddOnRid));
                    if (!error.Succeeded) return false;
                    m_OpcUaAddOn.Name = "OpcUaAddOn";
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the ASRoot object from the proxy object root.
        /// </summary>
        /// <returns>true - if the object was found, false otherwise.</returns>
        private bool GetASRoot()
        {
            // ReSharper disable once PossibleNullReferenceException
            if (m_ClientSession?.ProxyObjectRoot == null)
                return false;

            // A failed lookup falls back to creating the AS root under the proxy root.
            var error = m_ClientSession.ProxyObjectRoot.GetObjectFromID(c_AsRootRid, ref m_ASRoot);
            if (error.Failed) error = CreateASRoot();
            return error.Succeeded;
        }

        /// <summary>
        /// Gets the OPLL_Root::AddOnConfiguration object from the proxy object root.
        /// </summary>
        /// <returns>true - if the object was found, false otherwise.</returns>
        private bool GetAddOnConfiguration()
        {
            // Relies on GetASRoot having checked that the session and proxy root exist.
            var error = m_ClientSession.ProxyObjectRoot.GetObjectFromID(c_AddOnConfigurationRid, ref m_AddOnConfiguration);
            if (error.Failed) error = CreateAddOnConfiguration();
            return error.Succeeded;
        }

        /// <summary>
        /// Gets the OpcUaAddOn object from the proxy object root.
        /// </summary>
        /// <returns>true - if the object was found, false otherwise.</returns>
        private bool GetOpcUaAddOn()
        {
            // Same lookup-or-create pattern for the OPC UA add-on, which must follow the add-on
            // configuration.
            var error = m_ClientSession.ProxyObjectRoot.GetObjectFromID(c_OpcUaAddOnRid, ref m_OpcUaAddOn);
            if (error.Failed) error = CreateOpcUaAddOn();
            return error.Succeeded;
        }

        /// <summary>
        /// Create the OPLL_Root OMS objects if it does not exist in the server.
        /// </summary>
        private Error CreateASRoot()
        {
            // Creates the AS root with its fixed class and object RID in the proxy tree only; this
            // method downloads nothing.
            using (Composition comp = new Composition())
            {
                ObjectPlacement pacementHint = new ObjectPlacement { NewPosition = PlacementHint.DontCare };

                var error = m_ClientSession.ProxyObjectRoot.CreateChildObject(new Rid(c_AsRootClassRid), ref m_ASRoot, comp, pacementHint, new Rid(c_AsRootRid));
                if (error.Succeeded) m_ASRoot.Name = "MyASRoot";
                return error;
            }
        }

        private Error CreateAddOnConfiguration()
        {
            using (Composition comp = new Composition())
            {
                ObjectPlacement pacementHint = new ObjectPlacement { NewPosition = PlacementHint.DontCare };
                Object tempObject = new Object();
                int resultID = -1;
                var clientSessionObjectRoot = m_ClientSession.ProxyObjectRoot;
                // When exploring the fixed RID through the session succeeds, the object is fetched
                // from the proxy root rather than created.
                var error = m_ClientSession.Explore(new Rid(c_AddOnConfigurationRid), true, tempObject, ref resultID);
                if (error.Succeeded)
                {
                    error = clientSessionObjectRoot.GetObjectFromID(c_AddOnConfigurationRid, ref m_AddOnConfiguration);
                    return error;
                }

                // Otherwise the object is created under the proxy root and then downloaded with
                // the AS root RID as parent.
                error = clientSessionObjectRoot.CreateChildObject(new Rid(c_AddOnConfigurationClassRid), ref m_AddOnConfiguration, comp, pacementHint,
                    new Rid(c_AddOnConfigurationRid));
                if (error.Succeeded)
                {
                    m_AddOnConfiguration.Name = "AddOnConfiguration";
                    int ret = -1;
                    Object undoIdObject = new Object();
                    // The result id and undo object returned by DownloadObject are not used
                    // afterwards.
                    error = m_ClientSession.DownloadObject(m_AddOnConfiguration, false, c_DoNotForceDownload, false, new Rid(c_AsRootRid), 
                        PlacementHint.DontCare, new Rid(c_AddOnConfigurationRid), null, ref ret, ref undoIdObject);
                }

                return error;
            }
        }

        private Error CreateOpcUaAddOn()
        {
            using (Composition comp = new Composition())
            {
                ObjectPlacement pacementHint = new ObjectPlacement { NewPosition = PlacementHint.DontCare };
                Object tempObject = new Object();
                int resultID = -1;
                var clientSessionObjectRoot = m_ClientSession.ProxyObjectRoot;
                // Same explore, fetch or create pattern as CreateAddOnConfiguration, for the OPC
                // UA add-on.
                var error = m_ClientSession.Explore(new Rid(c_OpcUaAddOnRid), true, tempObject, ref resultID);
                if (error.Succeeded)
                {
                    error = clientSessionObjectRoot.GetObjectFromID(c_OpcUaAddOnRid, ref m_OpcUaAddOn);
                    return error;
                }

                error = clientSessionObjectRoot.CreateChildObject(new Rid(c_OpcUaAddOnClassRid), ref m_OpcUaAddOn, comp, pacementHint,
                    new Rid(c_OpcUaAddOnRid));
                if (error.Succeeded)
                {
                    m_OpcUaAddOn.Name = "OpcUaAddOn";
                    int ret = -1;
                    Object undoIdObject = new Object();
                    // The add-on is downloaded with the add-on configuration RID as parent and its
                    // own fixed RID.
                    error = m_ClientSession.DownloadObject(m_OpcUaAddOn, false, c_DoNotForceDownload, false, new Rid(c_AddOnConfigurationRid),
                        PlacementHint.DontCare, new Rid(c_OpcUaAddOnRid), null, ref ret, ref undoIdObject);
                }

                return error;
            }
        }

        /// <summary>
        /// Creates and downloads a server interface object to the target.
        /// </summary>
        /// <param name="serverInterface">The server interface root</param>
        /// <param name="compiledInterface">The compiled server interface data.</param>
        /// <param name="download">Determines if the supplied data should be downloaded to the device</param>
        private Error CreateAndDownloadServerInterfaceObject(ICoreObject serverInterface, CompiledServerInterface compiledInterface, bool download = true)
        {
            // ErrorCode.TicClassIDNotFound serves as the failure code for every step below that
            // reports only a bool.
            if (m_OpcUaAddOn == null)
                return new Error(ErrorCode.TicClassIDNotFound);

            Object serverInterfaceObject = null;
            Composition comp = new Composition();
            ObjectPlacement placementHint = new ObjectPlacement { NewPosition = PlacementHint.DontCare };
            // An object already present under the compiled RID is reused; otherwise a new server
            // interface child is created with that RID.
            Error error = m_OpcUaAddOn.GetObjectFromID(compiledInterface.RID, ref serverInterfaceObject);
            if (error.Failed || serverInterfaceObject == null)
            {
                error = m_OpcUaAddOn.CreateChildObject(new Rid(c_ServerInterfaceClassRid), ref serverInterfaceObject, comp, placementHint, new Rid(compiledInterface.RID));
            }

            if (error.Failed || serverInterfaceObject == null)
                return error;

            // One timestamp is shared by the interface object and all its children, and later
            // becomes LastDownloaded.
            DateTime lastModifiedTime = DateTime.UtcNow;
            serverInterfaceObject.Name = serverInterface.GetName();

            // Only the primary interface, and only when some collected interface is enabled, gets
            // an ASM binary and data mapping; every interface gets ES data.
            if (compiledInterface.IsPrimaryInterface && m_EnabledInterfaceExists)
            {
                if (!CreateASMBinary(serverInterfaceObject, compiledInterface, lastModifiedTime))
                    return new Error(ErrorCode.TicClassIDNotFound);

                if (!CreateDataMapping(serverInterfaceObject, compiledInterface, lastModifiedTime))
                    return new Error(ErrorCode.TicClassIDNotFound);
            }

            if (!CreateESData(serverInterfaceObject, compiledInterface, lastModifiedTime))
                return new Error(ErrorCode.TicClassIDNotFound);

            if (!(serverInterface.GetAttributeSet(typeof(IOpcUaServerConfigurationData)) is IOpcUaServerConfigurationData serverInterfaceData))
                return new Error(ErrorCode.TicClassIDNotFound);
            // The project's IncludeForDownload flag is written unchanged into the attribute
            // c_DoNotDownloadAid.
            bool includeForDownload = serverInterfaceData.IncludeForDownload;
            error = serverInterfaceObject.SetVariable(new Aid(c_DoNotDownloadAid), new Value(includeForDownload));
            if (error.Failed) 
                return error;

            error = SetLastModifiedTime(serverInterfaceObject, lastModifiedTime);
            if (error.Failed)
                return error;

            // On the online path LastDownloaded is set after a successful object download;
            // Cleanup stores the compiled object only after the commit.
            if (download)
            {
                // LastDownloaded is stamped only when the target accepted the object.
                error = DownloadServerInterfaceObject(serverInterfaceObject);
                if (error.Succeeded)
                    compiledInterface.LastDownloaded = lastModifiedTime;
                return error;
            }

            // Without download every earlier failure has already returned, so the stamp is always
            // set here.
            if (error.Succeeded)
                compiledInterface.LastDownloaded = lastModifiedTime;

            return error;
        }

        /// <summary>
        /// Downloads a server interface object to the target.
        /// </summary>
        /// <param name="serverInterfaceObject">The server interface objet to download.</param>
        private Error DownloadServerInterfaceObject(Object serverInterfaceObject)
		{
		    // Downloads the object under the OPC UA add-on, keeping its own RID; the returned
		    // result id and undo object are discarded.
		    int ret = -1;
		    Object undoIdObject = new Object();
		    Error error = m_ClientSession.DownloadObject(serverInterfaceObject, true, c_DoNotForceDownload, false, 
		                                                    new Rid(c_OpcUaAddOnRid), PlacementHint.DontCare, serverInterfaceObject.RID, 
                                                            null, ref ret, ref undoIdObject);
		    return error;
		}

        /// <summary>
        /// Creates the ASM binary object below the server interface object.
        /// </summary>
        /// <param name="serverInterfaceItem">The server interface object.</param>
        /// <param name="compiledInterface">The compiled server interface data.</param>
        /// <param name="lastModifiedTime">The time of the last modification.</param>
        /// <returns>true - if no error occured, false otherwise.</returns>
        private bool CreateASMBinary(Object serverInterfaceItem, CompiledServerInterface compiledInterface, DateTime lastModifiedTime)
        {
            // The binary RID is the interface RID plus 1. The object is stored in m_ASMBinary so
            // that Cleanup disposes it.
            Composition composition = new Composition();
            ObjectPlacement placementHint = new ObjectPlacement { NewPosition = PlacementHint.DontCare };

            uint binaryRid = compiledInterface.RID + c_AsmBinaryRid;
            // Lookup is done under the add-on, while creation places the new object under the
            // interface object.
            var error = m_OpcUaAddOn.GetObjectFromID(binaryRid, ref m_ASMBinary);
            if (error.Failed || m_ASMBinary == null)
            {
                error = serverInterfaceItem.CreateChildObject(new Rid(c_AsmBinaryClassRid), ref m_ASMBinary, composition, placementHint, new Rid(binaryRid));
            }

            if (error.Failed || m_ASMBinary == null)
                return false;

            m_ASMBinary.Name = serverInterfaceItem.Name + s_ASMBinary;

            // A null buffer leaves the attribute untouched and does not count as a failure here.
            error = SetOmsBlob(m_ASMBinary, new Aid(c_AsmBinaryBufferAid), compiledInterface.ASMBinary);
            if (error.Failed) return false;

            // Name, blob, thumbprint and time must all be set; any failure makes the whole
            // interface fail.
            if (!SetThumbprint(m_ASMBinary, compiledInterface.Thumbprint)) return false;

            error = SetLastModifiedTime(m_ASMBinary, lastModifiedTime);
            if (error.Failed) return false;

            return true;
        }

        /// <summary>
        /// Same pattern as CreateASMBinary with RID offset 2; the object is kept in m_DataMapping
        /// for Cleanup.
        /// </summary>
        private bool CreateDataMapping(Object serverInterfaceItem, CompiledServerInterface compiledInterface, DateTime lastModifiedTime)
        {
            Composition composition = new Composition();
            ObjectPlacement placementHint = new ObjectPlacement { NewPosition = PlacementHint.DontCare };
            uint mappingRid = compiledInterface.RID + c_DataMappingRid;
            var error = m_OpcUaAddOn.GetObjectFromID(mappingRid, ref m_DataMapping);
            if (error.Failed || m_DataMapping == null)
            {
                error = serverInterfaceItem.CreateChildObject(new Rid(c_DataMappingClassRid), ref m_DataMapping, composition, placementHint, new Rid(mappingRid));
            }

            if (error.Failed || m_DataMapping == null)
                return false;

            m_DataMapping.Name = serverInterfaceItem.Name + s_DataMapping;
            error = SetOmsBlob(m_DataMapping, new Aid(c_DataMappingBufferAid), compiledInterface.DataMapping);
            if (error.Failed) return false;

            if (!SetThumbprint(m_DataMapping, compiledInterface.Thumbprint)) return false;

            error = SetLastModifiedTime(m_DataMapping, lastModifiedTime);
            if (error.Failed) return false;
            return true;
        }

        /// <summary>
        /// Same pattern with RID offset 3, held in a local instead of a field.
        /// </summary>
        private bool CreateESData(Object serverInterfaceItem, CompiledServerInterface compiledInterface, DateTime lastModifiedTime)
        {
            Object esDataObject = null;
            Composition composition = new Composition();
            ObjectPlacement placementHint = new ObjectPlacement { NewPosition = PlacementHint.DontCare };
            uint esDataRid = compiledInterface.RID + c_ESDataRid;
            var error = m_OpcUaAddOn.GetObjectFromID(esDataRid, ref esDataObject);
            if (error.Failed || esDataObject == null)
            {
                error = serverInterfaceItem.CreateChildObject(new Rid(c_ESDataClassRid), ref esDataObject, composition, placementHint, new Rid(esDataRid));
            }

            if (error.Failed || esDataObject == null)
                return false;

            esDataObject.Name = serverInterfaceItem.Name + s_ESData;
            // The ES data timestamp is the compile time, built from LastCompiled.Ticks, not the
            // download time.
            error = esDataObject.SetVariable(new Aid(c_ESDataTimeStampAid), new Value(new Timestamp(compiledInterface.LastCompiled.Ticks)));
            if (error.Failed) return false;

            error = SetOmsBlob(esDataObject, new Aid(c_ESDataBufferAid), compiledInterface.ESData);
            if (error.Failed) return false;

            if (!SetThumbprint(esDataObject, compiledInterface.Thumbprint)) return false;

            error = SetLastModifiedTime(esDataObject, lastModifiedTime);
            if (error.Failed) return false;

            return true;
        }

        /// <summary>
        /// Returns the default Error unchanged when the buffer is null; otherwise copies the bytes
        /// into a Value and writes it to the attribute.
        /// </summary>
        private Error SetOmsBlob(Object omsObject, Aid aid, byte[] buffer)
        {
            Error error = new Error();
            if (buffer == null) return error;
            // The variable type obtained from the class object is disposed after the write.
            using (omsObject.ClassObject.GetVariableTypeFromAid(aid))
            using (Value val = new Value())
            {
                error = val.SetValue(buffer);
                if (error.Succeeded) error = omsObject.SetVariable(aid, val);
            }

            return error;
        }

        /// <summary>
        /// Read-modify-write: the current thumbprint value supplies the typed container, its
        /// elements are overwritten, then it is written back.
        /// </summary>
        private bool SetThumbprint(Object obj, byte[] data)
        {
            Value val = new Value();
            if (obj.GetVariable(new Aid(c_ThumbprintAid), val).Failed)
                return false;

            if (SetThumbprintValue(data, ref val).Failed)
                return false;

            if (obj.SetVariable(new Aid(c_ThumbprintAid), val).Failed)
                return false;

            return true;
        }

        /// <summary>
        /// Same read-modify-write pattern for the load memory size attribute.
        /// </summary>
        private bool SetLoadMemorySize(Object obj, uint size)
        {
            Value val = new Value();
            if (obj.GetVariable(new Aid(c_LoadMemorySizeAid), val).Failed)
                return false;
            if (val.SetValue(size).Failed)
                return false;

            if (obj.SetVariable(new Aid(c_LoadMemorySizeAid), val).Failed)
                return false;

            return true;
        }

        /// <summary>
        /// Reads the attribute to obtain its Value, stores DateTime.Ticks (100-nanosecond units
        /// since 0001-01-01) as ulong, and writes it back.
        /// </summary>
        private Error SetLastModifiedTime(Object obj, DateTime lastModifiedTime)
        {
            Value val = new Value();
            var error = obj.GetVariable(new Aid(c_LastModifiedAid), val);
            if (error.Failed) return error;
            error = val.SetValue((ulong)lastModifiedTime.Ticks);
            if (error.Failed) return error;

            return obj.SetVariable(new Aid(c_LastModifiedAid), val);
        }

        private Error SetThumbprintValue(byte[] data, ref Value val)
        {
            var error = new Error();
            Value temp = new Value();

            // Null or empty data leaves val as it was read and returns the default Error.
            if (data == null || (data.Length == 0))
                return error;

            // Copies bytes 0 to 31 into the matching element indices and stops at the first failed
            // element write; bytes beyond 32 are ignored.
            for (uint i = 0; i < c_ThumbprintSize; i++)
            {
                temp.SetValue(data[i]);
                error = val.SetValue(i, temp);
                if (error.Failed) break;
            }

            return error;
        }

        /// <summary>
        /// For each child: delete it from the local add-on if present, then delete it on the target
        /// by RID. A target reporting OmsObjectNotFound is tolerated. Callers invoke this only when
        /// at least one child exists.
        /// </summary>
        private Error ClearOpcUaAddonContents()
        {
            int ret = -1;
            byte force = c_DoNotForceDownload;
            Object undoID = new Object();
            var error = new Error(ErrorCode.TicClassIDNotFound);
            var children = GetChildObjects(m_OpcUaAddOn);
            foreach (Object child in children)
            {
                // The RID is copied first because the child object is deleted locally before the
                // remote delete uses it.
                Rid rid = new Rid(child.RID.RID);
                Object ctrlObj = new Object();
                error = m_OpcUaAddOn.GetObjectFromID(rid.RID, ref ctrlObj);
                if (error.Succeeded)
                {
                    error = m_OpcUaAddOn.DeleteChildObject(child);
                    if (error.Failed) 
                        return error;
                }

                error = m_ClientSession.DeleteObjectRemote(rid, force, ref ret, ref undoID);
                if (error.Failed && (error.Code != ErrorCode.OmsObjectNotFound))
                    return error;
            }

            // The error of the last child's remote delete is returned.
            return error;
        }

        /// <summary>
        /// Reports false with a null result when the expando attribute set or a readable compiled
        /// blob is missing.
        /// </summary>
        private bool GetCompiledServerInterface(ICoreObject serverInterface, out CompiledServerInterface serverInterfaceObject)
        {
            if (!(serverInterface.GetAttributeSet(typeof(IOpcUaExpandoData)) is IGenericAttributeSet expandoData))
            {
                serverInterfaceObject = null;
                return false;
            }

            CompiledServerInterface compiledServerInterface = GetCompiledServerInterface(expandoData);
            if (compiledServerInterface == null)
            {
                serverInterfaceObject = null;
                return false;
            }

            serverInterfaceObject = compiledServerInterface;
            return true;
        }

        private CompiledServerInterface GetCompiledServerInterface(IGenericAttributeSet attrSet)
        {
            // Only a CoreBlob stored under CompiledInterfaceBlob is accepted; any other value
            // yields null.
            if (!(attrSet.GetAttribute(s_CompiledInterfaceBlobAttribute) is CoreBlob compiledInterfaceBlob))
                return null;

            return GetServerInterfaceBlob(compiledInterfaceBlob);
        }

        private CompiledServerInterface GetServerInterfaceBlob(CoreBlob coreBlob)
        {
            // Deserializes the compiled interface from a read stream over the blob; the stream is
            // closed afterwards.
            using (Stream stream = coreBlob.GetStream(default(BlobMode), FileAccess.Read))
            {
                return CompiledServerInterface.ToObject(stream);
            }
        }

        /// <summary>
        /// Builds the object passed to StartTransaction: an instance of the transaction class with
        /// a fixed name and a temporary RID from the session.
        /// </summary>
        private Error CreateTransactionObject()
        {
            m_TransactionObject = new Object();
            m_TransactionResponseExtension = new Object();            
            Class clientSessionClass = null;
            // The transaction class is looked up in the session's class registry; failure stops
            // before any object is created.
            Error error = m_ClientSession.GetClassFromID(c_TransactionClassRid, ref clientSessionClass);
            if (error.Failed)
                return error;

            error = clientSessionClass.CreateObject(ref m_TransactionObject);
            if (error.Failed)
                return error;

            m_TransactionObject.Name = "OPC_UA_Server_Transaction";
            m_TransactionObject.SetRID(m_ClientSession.GetNextTemporyRID());

            // The transaction data attribute holds a one-dimensional array of structs.
            OmsValueType array_start = new OmsValueType(ScalarValueType.MDL_STRUCT, ArrayValueType.VALUE_CONTEXT_1_DIM_ARRAY);
            using (Value templateRes = new Value())
            using (Value structValue = new Value())
            {
                // The array starts empty with length 0.
                error = structValue.SetEmptyArrayValue(array_start, 0u);
                if (error.Failed)
                    return error;

                // The unsigned value 1 is placed at entry 0x64 of the struct value before the
                // whole value is written to the transaction data attribute.
                error = templateRes.SetValue(1u); 
                if (error.Failed) return error;
                error = structValue.SetValue(0x64u, templateRes); 
                if (error.Failed) return error;
                error = m_TransactionObject.SetVariable(new Aid(c_TransactionDataAid), structValue); 
                if (error.Failed) return error;
            }

            return error;
        }
        #endregion

    }
}
