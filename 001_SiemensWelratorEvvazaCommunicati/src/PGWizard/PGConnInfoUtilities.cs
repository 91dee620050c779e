/*
 * Backs the connection wizard's property adapters with cached values that describe one S7
 * connection of the local target. The connection id comes from the service's parameter, and
 * GetConnInfoForConnId finds the matching point among the target's S7ConnectionPoint objects.
 * SetConnInfoInformation then copies that connection's end points, nodes, subnets, addresses, name
 * and flags into private fields. ValidateAll drives that refresh, or clears the fields when no
 * connection is found, and then reloads the connection line image. GetValueFromConnInfo hands the
 * cached fields out per adapter, while ChangeConnection writes user edits back to the model and
 * refreshes the cache.
 */
using System;
using Siemens.Welrator.Lang.Common.Interfaces;
using System.Collections;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications.Resources;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.HwConfiguration.Basics.Acf;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Basics.Meta;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Connections.Constants;
using Siemens.Automation.DomainModel;

namespace Siemens.Welrator.Evvaza.Communications.PGWizard
{
    /// <summary>
    /// One instance serves one IPGService. The local target is fixed at construction, while
    /// everything about the connection is recomputed on each refresh.
    /// </summary>
    public class PGConnInfoUtilities
    {
        #region Internal Enums

        /// <summary>
        /// Classifies what the last refresh found. Uninitialized holds until the first ValidateAll.
        /// NoConnInfoGiven means no connection matched the id. UnspecifiedConnection means the
        /// matched connection has no remote target, and SpecifiedConnection means it has one.
        /// </summary>
        internal enum ConnectionType
        {
            Uninitialized,
            NoConnInfoGiven,
            UnspecifiedConnection,
            SpecifiedConnection,
        }
        #endregion

        #region Constants

        /// <summary>
        /// Action codes understood by ChangeConnection. Any other value changes nothing but still
        /// triggers a refresh.
        /// </summary>
        private const byte OpDeleteLink = 0;
        private const byte OpLocalNode = 1;
        private const byte OpRemoteTarget = 2;
        private const byte OpRemoteNode = 3;
        private const byte OpEstablishmentType = 4;
        private const byte OpOneWay = 5;
        private const byte OpPartnerAddress = 6;
        private const byte OpConnectionName = 7;
        private const byte OpPartnerEndPointName = 8;

        /// <summary>
        /// Node type numbers returned by WizardUtilities.GetNodeType and mapped to localized text
        /// in GetNodeTypeAsString.
        /// </summary>
        private const int NodeTypeProfibus = 1;
        private const int NodeTypeMpi = 2;
        private const int NodeTypeEthernet = 3;
        private const int NodeTypeAsi = 4;
        private const int NodeTypeLink = 6;
        private const int NodeTypePcInternal = 7;

        #endregion

        #region Private fields
        private readonly IPGService m_Service;
        private readonly IConfigBase m_LocalTarget;
        private ICoreObject m_RemoteTarget;
        /// <summary>
        /// The Possible flags are computed only in SetConnInfoInformation, after ValidateAll has
        /// reset them to false, so they read false whenever no connection is found.
        /// </summary>
        internal bool IsUnilateralPossible => m_IsUnilateralPossible;
        internal bool IsActiveEstablishmentPossible => m_IsActiveEstablishmentPossible;
        internal ConnectionType ConnectionTypeInfo => m_ConnectionType;
        internal ICoreObject RemoteTarget => m_RemoteTarget;
        /// <summary>
        /// Display name of the partner. It is the local point's ConnPartnerEndPointNameVirtual text
        /// or, for a specified connection, the navigation service's display name with that text
        /// passed in.
        /// </summary>
        internal string RemoteTargetName { get; private set; }
        
        private readonly object m_LocalTargetImage;
        private object m_RemoteTargetImage;
        private object m_ConnLineImage;
        private ICoreObject m_LocalInterfaceNode;
        private ICoreObject m_RemoteInterfaceNode;
        private string m_LocalSubnetType;
        private string m_RemoteSubnetType;
        private object m_LocalSubnetImage;
        private object m_RemoteSubnetImage;
        private string m_LocalSubnetName;
        private string m_RemoteSubnetName;
        private string m_LocalAddress;
        private string m_RemoteAddress;
        private string m_ConnectionName;
        private string m_ConnectionId;
        private bool m_IsUnilateralPossible;
        private bool m_IsActiveEstablishmentPossible;
        private bool m_IsUnilateral;
        private bool m_IsActiveEstablishment;
        private ConnectionType m_ConnectionType;
        /// <summary>
        /// Connection point and its parsed ConnIdVirtual from the last successful refresh. They are
        /// kept so that a later refresh which finds no connection can compare ids.
        /// </summary>
        private IConfigBase m_LocalConnPoint;
        private long m_LocalConnPointConnectionId;
        /// <summary>
        /// Cached on the first successful lookup in GetMiscAccName and reused for every later
        /// target.
        /// </summary>
        private IAcf m_AcfConnContext;
        #endregion

        #region Constructor

        /// <summary>
        /// Resolves the service's local target once. Its simplified type image is used, or the
        /// embedded unknown-device picture when the type info is missing or yields no image.
        /// </summary>
        internal PGConnInfoUtilities(IPGService service)
        {
            m_Service = service;
            m_LocalTarget = m_Service.EvvazaBasicsFacade.GetConfigObject(m_Service.LocalTarget);
            IConfigObjectTypeInfo typeInfo = ((IConfigObject) m_LocalTarget).ConfigObject.ConfigObjectType;
            object o = typeInfo == null ? null : m_Service.ImageProvider.GetConfigObjectImage(typeInfo, "Simplified");
            if (o == null)
            {
                o = m_Service.ResourceManager.GetImageFromResourceStream(
                    "Siemens.Welrator.Evvaza.Communications.Resources.UnknownDevice.png");
            }
            m_LocalTargetImage = o;
        }

        #endregion

        #region Interface Methods

        /// <summary>
        /// Only the partner end point name adapter has a text value here, and every other adapter
        /// gets an empty string. The name is whatever the last refresh stored.
        /// </summary>
        internal string GetValueFromConnInfoAsString(IWizardPropertyAdapterBase adapter)
        {
            if (adapter != m_Service.Adapter_EndPointNamePartner) return string.Empty;
            return RemoteTargetName;
        }

        internal object GetValueFromConnInfo(IWizardPropertyAdapterBase adapter)
        {
            // Reading the local end point name is the one query that refreshes the cache first.
            // All adapters below return what the latest ValidateAll or ChangeConnection left
            // behind, and unknown adapters get null.
            if (adapter == m_Service.Adapter_EndPointNameLocal)
            {
                ValidateAll();
                return m_LocalTarget.CoreObject;
            }

            if (adapter == m_Service.Adapter_EndPointImageLocal)
                return m_LocalTargetImage;

            if (adapter == m_Service.Adapter_EndPointNamePartner)
                return m_RemoteTarget;

            if (adapter == m_Service.Adapter_EndPointImagePartner)
                return m_RemoteTargetImage;

            if (adapter == m_Service.Adapter_ConnLineImage)
                return m_ConnLineImage;

            if (adapter == m_Service.Adapter_InterfaceListLocal)
                return m_LocalInterfaceNode;

            if (adapter == m_Service.Adapter_InterfaceListPartner)
                return m_RemoteInterfaceNode;

            if (adapter == m_Service.Adapter_ConnectionNameLocal)
                return m_ConnectionName;

            if (adapter == m_Service.Adapter_ConnectionIdLocal)
                return m_ConnectionId;

            if (adapter == m_Service.Adapter_ConnSubnetLocal)
                return m_LocalSubnetType;

            if (adapter == m_Service.Adapter_ConnSubnetImageLocal)
                return m_LocalSubnetImage;

            if (adapter == m_Service.Adapter_ConnSubnetPartner)
                return m_RemoteSubnetType;

            if (adapter == m_Service.Adapter_ConnSubnetImagePartner)
                return m_RemoteSubnetImage;

            if (adapter == m_Service.Adapter_ConnSubnetNameLocal)
                return m_LocalSubnetName;

            if (adapter == m_Service.Adapter_ConnSubnetNamePartner)
                return m_RemoteSubnetName;

            if (adapter == m_Service.Adapter_ConnAddressLocal)
                return m_LocalAddress;

            if (adapter == m_Service.Adapter_ConnAddressPartner)
                return m_RemoteAddress;

            if (adapter == m_Service.Adapter_ConnectionActiveConnection)
                return m_IsActiveEstablishment;

            if (adapter == m_Service.Adapter_ConnectionOneWay)
                return m_IsUnilateral;

            return null;
        }

        internal void RefreshConnInfoInformation()
        {
            ValidateAll();
        }

        /// <summary>
        /// Routes the change through the common command processor as a PGWiz.ChangeConnection
        /// command aimed at the editor's PgtConService, passing this instance with the action code
        /// and value. Input validation is switched off for the command. The result is always the
        /// default TargetOnlineState, also when the command processor cannot be loaded, in which
        /// case nothing is executed.
        /// </summary>
        internal TargetOnlineState ChangeConnection(byte action, object obj)
        {
            ICommandProcessor iCommandProcessor =
                m_Service.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
            if (iCommandProcessor == null)
            {
                return default(TargetOnlineState);
            }
            ICommand iCommand = iCommandProcessor.CreateCommand("PGWiz.ChangeConnection");
            iCommand.Arguments.Add("Action", action);
            iCommand.Arguments.Add("Object", obj);
            iCommand.Arguments.Add(nameof(PGConnInfoUtilities), this);
            iCommand.Arguments.Add("RequiresInputValidation", false);
            // The editor support must be a PgBaseSupport, since the cast throws otherwise.
            iCommand.CommandTarget = ((LanguageEditorSupport.PgBaseSupport)m_Service.EditorSupport).PgtConService;
            iCommandProcessor.Execute(iCommand);
            return default(TargetOnlineState);
        }

        /// <summary>
        /// Applies one action to the connection selected by the service's id and then refreshes the
        /// cache. When no connection matches, it returns without changing or refreshing anything.
        /// obj must fit the action: a node config object for the node and target actions, a bool
        /// for establishment type and one-way, and a string for the text attributes.
        /// </summary>
        internal void ChangeConnection(byte action, object obj, bool withCommand)
        {
            if (!GetConnInfo(out var connInfo))
            {
                return;
            }
            // Each cast gives null when obj is of the other kind, so a value of the wrong type
            // reaches the service or attribute as null.
            var newNode = obj as IConfigBase;
            var newName = obj as string;
            switch (action)
            {
                case OpDeleteLink:
                    m_Service.ConnectionService.ChangeConnection(connInfo.LocalConnPoint, ConnFlags.ConnEstablishmentDestination, false);
                    break;
                case OpLocalNode:
                    m_Service.ConnectionService.ChangeLocalNode(connInfo.LocalConnPoint, newNode, false);
                    break;
                case OpRemoteTarget:
                    m_Service.ConnectionService.ChangeRemoteTarget(connInfo.LocalConnPoint, newNode, false);
                    break;
                case OpRemoteNode:
                    m_Service.ConnectionService.ChangeRemoteNode(connInfo.LocalConnPoint, newNode, false);
                    break;
                case OpEstablishmentType:
                    // Unboxing throws if obj is not a bool.
                    var iConnType = (bool) (obj);
                    ((IConfigObject) connInfo.LocalConnPoint).AttributeAccess.SetAnyAttribute("ConnEstablishmentVirtual", iConnType);
                    // Keeps the two ends opposite: when the partner point already holds the same
                    // value, it is flipped. Example: setting local to true while the partner holds
                    // true gives the partner false. With no partner point, act is null and nothing
                    // else changes.
                    var act = ((IConfigObject) connInfo.RemoteConnPoint)?.AttributeAccess.GetAnyAttribute("ConnEstablishmentVirtual", new AttributeAccessCode(), false);
                    var check = iConnType;
                    if (act == check)
                        ((IConfigObject) connInfo.RemoteConnPoint)?.AttributeAccess.SetAnyAttribute("ConnEstablishmentVirtual", !iConnType);
                    break;
                case OpOneWay:
                    ((IConfigObject) connInfo.LocalConnPoint).AttributeAccess.SetAnyAttribute("ConnOneWayVirtual", (bool) (obj));
                    break;
                case OpPartnerAddress:
                    ((IConfigObject) connInfo.LocalConnPoint).AttributeAccess.SetAnyAttribute("ConnPartnerAddressVirtual", newName);
                    break;
                case OpConnectionName:
                    ((IConfigObject) connInfo.LocalConnPoint).AttributeAccess.SetAnyAttribute("ConnNameVirtual", newName);
                    break;
                case OpPartnerEndPointName:
                    ((IConfigObject) connInfo.LocalConnPoint).AttributeAccess.SetAnyAttribute("ConnPartnerEndPointNameVirtual", newName);
                    break;
                default:
                    break;
            }
            // Refreshes after every action, including unknown codes, so the cached fields match
            // the model.
            ValidateAll();
        }
        #endregion

        #region Local Base Methods

        /// <summary>
        /// Accepts an id that the service reports as valid or default; any other result yields
        /// false with connInfo null. False is also returned when no connection point of the local
        /// target carries that id.
        /// </summary>
        internal bool GetConnInfo(out IConnInfo connInfo)
        {
            connInfo = null;
            var result = m_Service.GetParam_ID(out var connId);
            if (result != PGGetParamIdResult.NumberValid && result != PGGetParamIdResult.NumberDefault)
            {
                return false;
            }
            connInfo = GetConnInfoForConnId(m_LocalTarget, connId);
            return connInfo != null;
        }

        /// <summary>
        /// Clears every cached value of the connection to empty strings, nulls and false.
        /// ConnectionType is left for the caller to set.
        /// </summary>
        private void SetNoConnectionGiven()
        {
            m_RemoteTarget = null;
            RemoteTargetName = string.Empty;
            m_RemoteTargetImage = null;

            m_LocalInterfaceNode = m_RemoteInterfaceNode = null;

            m_LocalSubnetName = m_RemoteSubnetName = string.Empty;
            m_LocalSubnetType = m_RemoteSubnetType = string.Empty;
            m_LocalAddress = m_RemoteAddress = string.Empty;
            m_LocalSubnetImage = m_RemoteSubnetImage = null;

            m_ConnectionName = string.Empty;
            m_ConnectionId = string.Empty;

            m_IsUnilateral = m_IsActiveEstablishment = false;
            m_IsUnilateralPossible = m_IsActiveEstablishmentPossible = false;
        }

        /// <summary>
        /// Copies one connection's state into the cached fields, and null input leaves the cache
        /// untouched. Most values are read from virtual attributes of the local connection point,
        /// with an empty string or false as the default when missing. The Possible flags can only
        /// be raised here, so callers must reset them first, as ValidateAll does.
        /// </summary>
        public void SetConnInfoInformation(IConnInfo connInfo)
        {
            if (connInfo == null) return;

            // set end point name
            m_RemoteTarget = null;
            RemoteTargetName = ((IConfigObject)connInfo.LocalConnPoint).AttributeAccess.GetAnyAttribute
                (
                    "ConnPartnerEndPointNameVirtual",
                    new AttributeAccessCode(),
                    string.Empty
                );
            m_RemoteTargetImage = null;

            // check whether connection is specified or unspecified
            m_ConnectionType = ConnectionType.UnspecifiedConnection;
            // A remote target makes the connection specified. Its core object, display name and
            // simplified image then replace the defaults.
            if (connInfo.RemoteTarget != null)
            {
                m_ConnectionType = ConnectionType.SpecifiedConnection;
                m_RemoteTarget = connInfo.RemoteTarget.CoreObject;
                RemoteTargetName = m_Service.Navigation.GetDisplayNameRemotePartner(m_RemoteTarget, RemoteTargetName);

                if (((IConfigObject) connInfo.RemoteTarget).ConfigObject.ConfigObjectType != null)
                    m_RemoteTargetImage = m_Service.ImageProvider.GetConfigObjectImage(
                        ((IConfigObject) connInfo.RemoteTarget).ConfigObject.ConfigObjectType,
                        "Simplified");
            }

            // Unspecified connections, and targets without a type image, fall back to the
            // unknown-device icon.
            if (m_RemoteTargetImage == null)
                m_RemoteTargetImage =
                    m_Service.ResourceManager.GetImageFromResourceStream(
                        "Siemens.Welrator.Evvaza.Communications.Resources.ICO_PE_Device_Unknown.ico");

            // find node on local and remote end
            m_LocalInterfaceNode = null;
            if (connInfo.LocalNode != null)
                m_LocalInterfaceNode = connInfo.LocalNode.CoreObject;

            // The local subnet type text is the local node's type label, because the protocol
            // suffix computed for the local side is empty.
            m_LocalSubnetType = GetInterfaceTypeHandler(connInfo.LocalConnPoint, true,
                UsedProtocolTypeS7(connInfo.LocalConnPoint, true)) as string;

            // get local network name
            switch ((NetType) m_Service.Navigation.GetSubnetTypeFromNode(m_LocalInterfaceNode))
            {
                // The subnet type is taken from the local interface node, and only these three
                // subnet types choose an icon.
                case NetType.Mpi:
                    m_LocalSubnetImage =
                        m_Service.ResourceManager.GetImageFromResourceStream(
                            "Siemens.Welrator.Evvaza.Communications.Resources.ICO_PE_NetnoteMPI.ico");
                    break;
                case NetType.Profibus:
                    m_LocalSubnetImage =
                        m_Service.ResourceManager.GetImageFromResourceStream(
                            "Siemens.Welrator.Evvaza.Communications.Resources.ICO_PE_NetnotePB.ico");
                    break;
                case NetType.Ethernet:
                    m_LocalSubnetImage =
                        m_Service.ResourceManager.GetImageFromResourceStream(
                            "Siemens.Welrator.Evvaza.Communications.Resources.ICO_PE_NetnoteIE.ico");
                    break;
            }

            m_LocalSubnetName = GetSubnetNameHandler(connInfo.LocalConnPoint, true);
            m_LocalAddress = ((IConfigObject) connInfo.LocalConnPoint).AttributeAccess.GetAnyAttribute
                (
                    "ConnAddressVirtual",
                    new AttributeAccessCode(),
                    string.Empty
                );

            m_RemoteInterfaceNode = null;
            if (connInfo.RemoteNode != null)
            {
                m_RemoteInterfaceNode = connInfo.RemoteNode.CoreObject;
            }

            // The remote text is built from the local connection point with isLocal false.
            // GetInterfaceTypeHandler turns this into the remote node or, for unspecified or
            // unknown connections, the local node.
            m_RemoteSubnetType = GetInterfaceTypeHandler(connInfo.LocalConnPoint, false,
                UsedProtocolTypeS7(connInfo.LocalConnPoint, false)) as string;
            var remoteSubnetType = (NetType) m_Service.Navigation.GetSubnetTypeFromNode(m_RemoteInterfaceNode);
            switch (remoteSubnetType)
            {
                case NetType.Mpi:
                    m_RemoteSubnetImage =
                        m_Service.ResourceManager.GetImageFromResourceStream(
                            "Siemens.Welrator.Evvaza.Communications.Resources.ICO_PE_NetnoteMPI.ico");
                    break;
                case NetType.Profibus:
                    m_RemoteSubnetImage =
                        m_Service.ResourceManager.GetImageFromResourceStream(
                            "Siemens.Welrator.Evvaza.Communications.Resources.ICO_PE_NetnotePB.ico");
                    break;
                case NetType.Ethernet:
                    m_RemoteSubnetImage =
                        m_Service.ResourceManager.GetImageFromResourceStream(
                            "Siemens.Welrator.Evvaza.Communications.Resources.ICO_PE_NetnoteIE.ico");
                    break;
                // A remote node without a subnet clears the partner subnet icon.
                case NetType.None:
                    m_RemoteSubnetImage = null;
                    break;
            }

            m_RemoteSubnetName = GetSubnetNameHandler(connInfo.LocalConnPoint, false);
            m_RemoteAddress = ((IConfigObject) connInfo.LocalConnPoint).AttributeAccess.GetAnyAttribute
                (
                    "ConnPartnerAddressVirtual",
                    new AttributeAccessCode(),
                    string.Empty
                );

            m_ConnectionName = ((IConfigObject) connInfo.LocalConnPoint).AttributeAccess.GetAnyAttribute
                (
                    "ConnNameVirtual",
                    new AttributeAccessCode(),
                    string.Empty
                );

            m_ConnectionId = ((IConfigObject) connInfo.LocalConnPoint).AttributeAccess.GetAnyAttribute
                (
                    "ConnIdVirtual",
                    new AttributeAccessCode(),
                    string.Empty
                );

            // SetEstablishmentAdapter returns true when active establishment must not be offered,
            // hence the negation.
            m_IsActiveEstablishmentPossible = !SetEstablishmentAdapter(connInfo.LocalConnPoint);
            // Only raises the flag; the reset to false happens in ValidateAll before this method
            // runs.
            if (m_Service.ConnectionService.ConnObjectUtilities.SetOneWayAdapter(connInfo.LocalConnPoint))
            {
                m_IsUnilateralPossible = true;
            }

            m_IsUnilateral = ((IConfigObject) connInfo.LocalConnPoint).AttributeAccess.GetAnyAttribute
                (
                    "ConnOneWayVirtual",
                    new AttributeAccessCode(),
                    false
                );
            
            m_IsActiveEstablishment = ((IConfigObject) connInfo.LocalConnPoint).AttributeAccess.GetAnyAttribute
                (
                    "ConnEstablishmentVirtual",
                    new AttributeAccessCode(),
                    false
                );
        }

        /// <summary>
        /// Central refresh. With a matching connection it remembers the point and its id, resets
        /// the four establishment and one-way flags and reloads all fields. Without one it marks
        /// NoConnInfoGiven and clears the fields. Both paths end by recomputing the connection line
        /// image from m_ConnectionId.
        /// </summary>
        private void ValidateAll()
        {
            if (GetConnInfo(out var connInfo))
            {
                m_LocalConnPoint = connInfo.LocalConnPoint;
                
                // A missing or non-numeric ConnIdVirtual counts as id 0.
                if (!long.TryParse(((IConfigObject) m_LocalConnPoint).AttributeAccess.GetAnyAttribute
                    (
                        "ConnIdVirtual",
                        new AttributeAccessCode(),
                        "0"
                    ), out m_LocalConnPointConnectionId))
                {
                    m_LocalConnPointConnectionId = 0;
                }
                
                m_IsUnilateral = m_IsActiveEstablishment = false;
                m_IsUnilateralPossible = m_IsActiveEstablishmentPossible = false;

                SetConnInfoInformation(connInfo);
                
            }
            else
            {
                if (m_LocalConnPoint != null)
                {
                    if (!long.TryParse(((IConfigObject) m_LocalConnPoint).AttributeAccess.GetAnyAttribute
                            (
                                "ConnIdVirtual",
                                new AttributeAccessCode(),
                                "0"
                            ), out var connId))
                    {
                        connId = 0;
                    }

                    if (m_LocalConnPointConnectionId == connId)
                    {
                        m_Service.GetParam_ID(out var currentConnId);
                    }
                }

                // Forgetting the point makes the next failed refresh skip the id comparison.
                m_LocalConnPoint = null;
                m_ConnectionType = ConnectionType.NoConnInfoGiven;
                SetNoConnectionGiven();
            }
            GetConnLineImage();
        }

        /// <summary>
        /// Needs m_ConnectionId as set by SetConnInfoInformation. An empty or non-numeric id, or no
        /// connection point with that ConnId, leaves m_ConnLineImage unchanged. Otherwise the
        /// point's ACF manager runs GetConnLineImage with the connection info, and the returned
        /// Image argument is stored only if the call reports success.
        /// </summary>
        private void GetConnLineImage()
        {
            if (!long.TryParse(m_ConnectionId, out var connectionId))
            {
                return;
            }
            var connInfo = GetConnInfoForConnId(m_LocalTarget, connectionId);
            if (connInfo == null)
            {
                return;
            }
            var setImage = connInfo.LocalConnPoint.EvvazaBasicsFacade.CreateMethodData();
            setImage.Name = "GetConnLineImage";
            setImage.Arguments.Add("ConnInfo", connInfo);
            if (((IConfigObject)((IConfigObject)connInfo.LocalConnPoint).AcfManager).BaseActions.CallMethod(setImage))
            {
                m_ConnLineImage = setImage.Arguments["Image"];
            }
        }

        /// <summary>
        /// Searches the target's S7ConnectionPoint objects in order for the first whose ConnId
        /// attribute equals localId. Points without ConnId read as -1, which never matches because
        /// negative ids are rejected first. Example: localId 3 returns the info of the first point
        /// with ConnId 3, or null if there is none.
        /// </summary>
        private IConnInfo GetConnInfoForConnId(IConfigBase target, long localId)
        {
            if (localId < 0)
            {
                return null;
            }
            var connPointType = m_Service.ConnectionService.EvvazaBasicsFacade.EvvazaMetaService.GetConfigObjectTypeInfo(
                "S7ConnectionPoint", new DlcVersion(-1, -1, -1, -1));
            var connPointsOfModule = m_Service.ConnectionService.ConnLinkModel.GetConnsFromTarget(target, connPointType);
            if (connPointsOfModule == null)
            {
                return null;
            }

            foreach (IConfigBase connPoint in (IEnumerable) connPointsOfModule)
            {
                var code = new AttributeAccessCode();
                var id = ((IConfigObject) connPoint).AttributeAccess.GetAnyAttribute(
                    "ConnId", code, -1L);
                if (id == localId)
                {
                    return m_Service.ConnectionService.GetConnInfoForConnPoint(connPoint);
                }
            }

            return null;
        }

        #endregion

        #region Methods copied from the ClassLibrary

        /// <summary>
        /// Maps the result of WizardUtilities.GetNodeType to a localized label from the
        /// Communications resources. Any number without a constant here gets the CONN_TXT_UNKNOWN
        /// text.
        /// </summary>
        private string GetNodeTypeAsString(ICoreObject node)
        {
            var netType = WizardUtilities.GetNodeType(node);
            string ret;
            switch (netType)
            {
                case NodeTypeProfibus:
                    ret = new MultiLanguageString("CONN_TXT_PROFIBUS", typeof (Resources.Communications)).ToString();
                    break;
                case NodeTypeMpi:
                    ret = new MultiLanguageString("CONN_TXT_MPI", typeof (Resources.Communications)).ToString();
                    break;
                case NodeTypeEthernet:
                    ret = new MultiLanguageString("CONN_TXT_ETHERNET", typeof (Resources.Communications)).ToString();
                    break;
                case NodeTypeAsi:
                    ret = new MultiLanguageString("CONN_TXT_ASI", typeof (Resources.Communications)).ToString();
                    break;
                case NodeTypeLink:
                    ret = new MultiLanguageString("CONN_TXT_LINK", typeof (Resources.Communications)).ToString();
                    break;
                case NodeTypePcInternal:
                    ret = new MultiLanguageString("CONN_TXT_PCInternal", typeof (Resources.Communications)).ToString();
                    break;
                default:
                    ret = new MultiLanguageString("CONN_TXT_UNKNOWN", typeof (Resources.Communications)).ToString();
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Returns the node type label followed by usedProtocolType, or empty when the point or the
        /// chosen node is null. For the partner side, unspecified or unknown connections recurse
        /// once with isLocal true and so describe the local node instead. Example: an Ethernet node
        /// with an empty suffix gives the localized Ethernet text.
        /// </summary>
        public object GetInterfaceTypeHandler(IConfigBase connPoint, bool isLocal, string usedProtocolType)
        {
            if (connPoint == null)
            {
                return string.Empty;
            }

            ICoreObject node;

            if (isLocal == false)
            {
                if (m_Service.ConnectionService.ConnWay.IsUnspecifiedConn(connPoint) ||
                    m_Service.ConnectionService.ConnWay.IsUnknownConn(connPoint))
                {
                    return GetInterfaceTypeHandler(connPoint, true, usedProtocolType);
                }

                node = m_Service.ConnectionService.ConnLinkModel.GetRemoteNode(connPoint.CoreObject);
            }
            else
            {
                node = m_Service.ConnectionService.ConnLinkModel.GetLocalNode(connPoint.CoreObject);
            }

            if (node == null)
            {
                return string.Empty;
            }

            return GetNodeTypeAsString(node) + usedProtocolType;
        }

        public string UsedProtocolTypeS7(IConfigBase connPoint, bool isLocal)
        {
            if (connPoint == null | isLocal)
            {
                return string.Empty;
            }

            if (m_Service.ConnectionService.ConnWay.IsUnspecifiedConn(connPoint) ||
                m_Service.ConnectionService.ConnWay.IsUnknownConn(connPoint))
            {
                return UsedProtocolTypeS7(connPoint, true);
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the local or partner subnet name attribute of the connection point. The result is
        /// empty when the point is null or the attribute is unset.
        /// </summary>
        public string GetSubnetNameHandler(IConfigObject connPoint, bool isLocal)
        {
            // calculate subnet name
            if (connPoint == null)
            {
                return string.Empty;
            }

            var offsetString = isLocal ? "ConnSubnetVirtual" : "ConnPartnerSubnetVirtual";

            return connPoint.AttributeAccess.GetAnyAttribute(offsetString, new AttributeAccessCode(), string.Empty);
        }

        /// <summary>
        /// True means active establishment is not selectable: either the connection's local target
        /// is an HMI application, or the point is one-way on a connection that is neither
        /// unspecified nor unknown. A null point, or a point without connection info, gives false.
        /// </summary>
        public bool SetEstablishmentAdapter(IConfigBase connPoint)
        {
            if (connPoint == null)
            {
                return false;
            }

            var connInfo = m_Service.ConnectionService.GetConnInfoForConnPoint(connPoint);
            if (connInfo == null)
            {
                return false;
            }

            var isOneWay = ((IConfigObject) connPoint).AttributeAccess.GetAnyAttribute(
                "ConnOneWayVirtual", new AttributeAccessCode(),
                false);
            return (m_Service.ConnectionService.ConnObjectUtilities.IsHmiApp(connInfo.LocalTarget) ||
                    (isOneWay &&
                     (!m_Service.ConnectionService.ConnWay.IsUnspecifiedConn(connPoint) &&
                      !m_Service.ConnectionService.ConnWay.IsUnknownConn(connPoint))));
        }
        
        /// <summary>
        /// Asks the target's config object to build an access name for node through its
        /// BuildInterfaceAccName method and returns the AccName argument as text. The result is
        /// empty when any input is null, the target has no config object, the ACF is not found, the
        /// call fails or AccName is null. The ACF lookup only gates the call and is cached after
        /// the first hit.
        /// </summary>
        public string GetMiscAccName(IConfigBase node, ICoreObject target, IEvvazaBasicsFacade evvazaBasicsFacade)
        {
            if (node == null || evvazaBasicsFacade == null || target == null)
            {
                return string.Empty;
            }

            var targetConfigObject = evvazaBasicsFacade.GetConfigObject(target);
            if (targetConfigObject == null)
            {
                return string.Empty;
            }

            if (m_AcfConnContext == null)
            {
                m_AcfConnContext = targetConfigObject.AcfManager.GetAcfByName("AcfConnContextCheckConsistency");
            }

            if (m_AcfConnContext == null)
            {
                return string.Empty;
            }

            var methodData = evvazaBasicsFacade.CreateMethodData();
            methodData.Name = "BuildInterfaceAccName";

            methodData.Arguments.Add("Node", node);

            bool callMethodResult = targetConfigObject.BaseActions.CallMethod(methodData);

            return callMethodResult ? methodData.Arguments["AccName"]?.ToString() ?? string.Empty : string.Empty;
        }

        #endregion
    }
}
