/*
 * Holds the shared state of a connection wizard. It keeps the working context and lazily loads or
 * builds helper services on first access, and it routes local and remote targets and data objects
 * through the editor support's data container. The constructor needs editor support and a
 * connector: it stores the connector as the local target, installs an empty remote target and
 * subscribes to connection-point notifications. Dispose removes that subscription and clears the
 * services and container entries. Parameter methods read and write wizard values such as ID, ADDR,
 * CONNECT and CONT through the property page support. Per-adapter validation results are folded
 * into the state of the "Connection_Status" tree node.
 */
using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using Siemens.Welrator.HwConfiguration.Connections.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Reflection;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainModel;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Notification;
using Siemens.Welrator.Evvaza.Communications._Helpers;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Welrator.Evvaza.Communications.NotificationService;
using Siemens.Welrator.Evvaza.Communications.WizardBase.ElementTypes;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.Evvaza.Communications._Interfaces;

namespace Siemens.Welrator.Evvaza.Communications.WizardBase
{
	#region Public Class WizardBaseService
	/// <summary>
	/// Base Class for all Wizard Services (Constructors, Connector Offline, etc.)
	/// </summary>
	[SuppressMessage (category: "StyleCop.CSharp.ReadabilityRules", checkId: "SA1124:DoNotUseRegions", Justification = "Big regions for better overview")]
	internal class WizardBaseService : IWizardService
	{
		#region ====  ==== private fields. ==========================================================

		/// <summary>
		/// Indicates whether this object has already been disposed.
		/// </summary>
		private bool m_Disposed = false;

		/// <summary>
		/// Set in the constructor from the target working context. WorkingContext prefers it over
		/// the local target's context, and Dispose clears it.
		/// </summary>
		private IWorkingContext                                                                       m_WorkingContext            = null;
		/// <summary>
		/// Filled on first access of EvvazaBasicsFacade and reused afterwards.
		/// </summary>
		private IEvvazaBasicsFacade                                                                     m_EvvazaBasicsFacade          = null;
		private IImageProvider                                                                        m_ImageProvider             = null;
		private WizardOnlineHelper                                                                    m_OnlineHelper              = null;

		private WizardResourceManager                                                                 m_ResourceManager           = null;
		private WizardNavigation                                                                      m_Navigation                = null;
		private WizardSettingsService                                                                 m_SettingService            = null;
		private WizardPropertyAdapterUtilities                                                        m_AdapterUtilities          = null;
		private WizardBlockService                                                                    m_BlockService              = null;
		private WizardConnectorServiceBase                                                            m_ConnectorService          = null;
		private WizardUtilities                                                                       m_WizardUtilities           = null;
		private IconService                                                                           m_IconService               = null;
		/// <summary>
		/// Maps a property name to its last validation result. It is assigned from outside through
		/// ValidationStates, written by UpdateIconState and read by PropertyAdapterSummary.
		/// </summary>
		private Dictionary<String, Boolean>                                                           m_ValidationStates          = null;
		/// <summary>
		/// Assigned through the EditorSupport setter. While it is null, EditorSupport falls back to
		/// the connector service's editor support.
		/// </summary>
		private EditorSupportBase                                                                     m_EditorSupport             = null;
		#endregion

		/// <summary>
		/// Returns the property adapter stored under the given name, or null if there is none.
		/// </summary>
		/// <param name="adapterName">Name of the property adapter.</param>
		public IWizardPropertyAdapterBase GetDictionaryPropertyAdapter(String adapterName)
		{
			// The null check on the name must come first, because Dictionary.ContainsKey throws on
			// a null key. The result is also null when the stored entry is not an
			// IWizardPropertyAdapterBase, since the lookup uses an "as" cast.
			if (adapterName == null || BasePropertyContainer == null || !BasePropertyContainer.ContainsKey(adapterName))
			{
				return null;
			}

			return BasePropertyContainer[adapterName] as IWizardPropertyAdapterBase;
		}

		#region Public IWizardService Properties

		/// <summary>
		/// Getter method using the Database UDT instance to retrieve the hardware configuration.
		/// </summary>
		public IWorkingContext WorkingContext {
			get
			{
				// Until m_WorkingContext is stored, this falls back to the context of the local
				// target when that target is an IDlc. The constructor relies on this fallback when
				// it is given no target context.
				return
					(m_WorkingContext) ??                                                                                     /* WC from remote connector service             */
					(((EditorSupport.DataContainer.LocalTarget as IDlc)?.WorkingContext) ?? null);                            /* when no remote connector service is available */
			}
		}

		public IEvvazaBasicsFacade EvvazaBasicsFacade
		{
			get
			{
				// Loaded once by type name through the DlcManager of WorkingContext and cached.
				// The cast throws if the loaded object does not implement the interface.
				return m_EvvazaBasicsFacade ?? (m_EvvazaBasicsFacade = (IEvvazaBasicsFacade)((this.WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade"))));
			}
		}

		public WizardUtilities Utilities
		{
			get
			{
				// Built on first access from the WorkingContext and EditorSupport current at that
				// moment. Later changes to either are not seen by the cached instance.
				return m_WizardUtilities ?? (m_WizardUtilities = new WizardUtilities (this.WorkingContext, this.EditorSupport));
			}
		}

		public IImageProvider ImageProvider
		{
			get
			{
				// Loaded once by type name like EvvazaBasicsFacade. A failed cast throws instead
				// of returning null.
				return m_ImageProvider ?? (m_ImageProvider = (IImageProvider)this.WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Application.UserInterface.Basics.Common.ImageProvider.ImageProvider"));
			}
		}

		/// <summary>
		/// General ResourceManager accessor.
		/// </summary>
		public WizardResourceManager ResourceManager
		{
			// Lazy initialization
			get {
				if (m_ResourceManager == null) {
					// The resource base name is resolved against the executing assembly, so the
					// resources must be embedded in the assembly that contains this class.
					const String resFilename = "Siemens.Welrator.Evvaza.Communications.Resources.Communications"; // Basename
                    m_ResourceManager = new WizardResourceManager(resFilename, Assembly.GetExecutingAssembly());
				}

				return m_ResourceManager;
			}
		}

		/// <summary>
		/// Gets the navigation object that can be used to access the pages.
		/// </summary>
		/// <returns>Returns the default navigation object.</returns>
		public WizardNavigation Navigation
		{
			get {
				if (m_Navigation == null) {
					m_Navigation = new WizardNavigation();
				}

				return m_Navigation;
			}
		}

		/// <summary>
		/// Returns the settings service that can be used to get may all settings for connections
		/// </summary>
		/// <returns>Returns the settings service.</returns>
		public WizardSettingsService SettingsService
		{
			get {
				if (m_SettingService == null) {
					// The settings service captures m_BlockService at first access. BlockService
					// therefore has to be assigned before SettingsService is first read, or the
					// cached service keeps the value it had then.
					m_SettingService = new WizardSettingsService(m_BlockService, null);
				}

				return m_SettingService;
			}
		}

		/// <summary>
		/// Gets or sets the property dictionary
		/// </summary>
		public Dictionary<String, IPropertyAdapter> BasePropertyContainer { get; set; }

		/// <summary>
		/// Gets the block access service object.
		/// </summary>
		public WizardBlockService BlockService {
			// Only derived classes assign the block service. The RemoteTarget setter installs
			// event handlers only once this is non-null.
			[DebuggerStepThrough]
			[Pure]
			get { return m_BlockService; }
			protected set { m_BlockService = value; }
		}

		/// <summary>
		/// Gets the PropertyAdapter access service object.
		/// </summary>
		public WizardPropertyAdapterUtilities AdapterUtilities {
			[DebuggerStepThrough]
			[Pure]
			get { return m_AdapterUtilities; }
			protected set { m_AdapterUtilities = value; }
		}

		public ICoreObject LocalUdt
		{
			get { return EditorSupport.DataContainer.LocalUdt; }
		}

		public ICoreObject RemoteUdt
		{
			get { return EditorSupport.DataContainer.RemoteUdt; }
		}

		public WizardControllerTarget RemoteTarget
		{
			get {
				#region tcp
                // Reading the property has side effects. If the stored target's object was
                // deleted, it is replaced by an unspecific target through the setter, and the
                // remote data object is cleared through InitRemoteDataObject(null).
                if (EditorSupport.DataContainer.RemoteTarget?.Target != null &&
					EditorSupport.DataContainer.RemoteTarget.Target.IsDeleted)
				{
					this.RemoteTarget = WizardControllerTarget.CreateUnspecificTarget();
					InitRemoteDataObject(dataBlock: null);
				}
				#endregion

				return EditorSupport.DataContainer.RemoteTarget;
			}
			// An equal target returns early, so its event handlers and online handler stay
			// installed as they are.
			set {
				// Check if target is same as old
				if (Object.Equals(objA: EditorSupport.DataContainer.RemoteTarget, objB: value))
					return;

				#region tcp
				// Handlers are removed from the old target before the container is overwritten,
				// because the old target is only reachable through the container.
				if (m_BlockService != null)
				{
                    if (EditorSupport.DataContainer.RemoteTarget?.Target != null)
                    {
						m_BlockService.RemovePlcEventHandler   (EditorSupport.DataContainer.RemoteTarget.Target);
						m_BlockService.RemoveBlockEventHandler (target: EditorSupport.DataContainer.RemoteTarget.Target);
					}
				}
				#endregion

				// Cleared first so that a null target, or a target without an object, leaves no
				// online handler behind.
				EditorSupport.WizardOnlineService.RemoteTargetOnlineHandler = null;
				EditorSupport.DataContainer.RemoteTarget = value;

				#region tcp
				// Plc and block handlers and a new online handler are attached only when a block
				// service exists and the new target has an object.
				if (m_BlockService != null && EditorSupport.DataContainer.RemoteTarget?.Target != null)
				{
					m_BlockService.InstallPlcEventHandler   (EditorSupport.DataContainer.RemoteTarget.Target);
					m_BlockService.InstallBlockEventHandler (target: EditorSupport.DataContainer.RemoteTarget.Target);
					EditorSupport.WizardOnlineService.RemoteTargetOnlineHandler = new TargetOnlineHandler(target: EditorSupport.DataContainer.RemoteTarget.Target);
				}
				#endregion
			}
		}

		/// <summary>
		/// Uses only the explicitly set editor support, not the connector service fallback that
		/// EditorSupport uses, so this is null until EditorSupport is set.
		/// </summary>
		public IWizardPropertyPageSupport PropertyPageSupport { get { return m_EditorSupport?.PropertyPageSupportFacade; } }

		public EditorSupportBase EditorSupport
		{
			get
			{
				// An explicitly set editor support wins over the one reachable through the
				// connector service.
				return
					(m_EditorSupport) ??
					(m_ConnectorService?.EditorSupport);
            }
			set {
				m_EditorSupport = value;
				// The online helper is created once, for the first non-null editor support.
				// Setting a different editor support later does not replace it.
				if (m_OnlineHelper == null && value != null) {
					m_OnlineHelper = new WizardOnlineHelper(m_EditorSupport);
				}
			}
		}

		#endregion

		#region ====  ==== constructor. =============================================================

		/// <summary>
		/// Internal constructor for wizard base service.
		/// This constructor is only used internally.
		/// </summary>
		/// <param name="editorSupportBase">The editor support.</param>
		/// <param name="connector">The connector the service is based on.</param>
		/// <param name="targetWorkingContext">The working context of the target station.</param>
		/// <exception cref="ArgumentNullException">Thrown if parameter is null.</exception>
		[SuppressMessage(category: "Microsoft.Maintainability", checkId: "CA1502:AvoidExcessiveComplexity", Justification = "Is wanted. The services constructor needs to initialize all services and return all control objects.")]
		protected WizardBaseService(EditorSupportBase editorSupportBase,
									ICoreObject connector,
									IWorkingContext targetWorkingContext)
		{
			// The following initialization logic depends heavily on the three constructor parameters: Editor support, connector
			// and target working context.

			#region Get relevant information from arguments

			if (editorSupportBase == null) {
				throw new ArgumentNullException("editorSupportBase");
			}

			// Editor support is stored before the null checks that follow, so the WorkingContext
			// fallback below can already read its data container.
			this.EditorSupport = editorSupportBase;

			if (connector == null) {
				throw new ArgumentNullException("connector");
			}

			if (targetWorkingContext == null) {
				// No context was passed, so the context comes from the LocalTarget already present
				// in the data container, because the connector is stored only further down.
				// Returning here leaves the service without a local target, remote target, adapter
				// utilities or notification subscription.
				targetWorkingContext = this.WorkingContext;
				if (targetWorkingContext == null) {
					// No target station (working context) is available. The service cannot be instantiated.
					return; // <== EXIT !!
				}
			}

			// At this point Target Station/Connector object is ensured to be valid
			if (m_WorkingContext == null) {
				m_WorkingContext = targetWorkingContext;
			}
			#endregion

			// The local target is stored before RemoteTarget is assigned, because the RemoteTarget
			// setter and the online service work through the same container.
			this.EditorSupport.DataContainer.LocalTarget = connector;
			this.EditorSupport.WizardOnlineService.LocalTargetOnlineHandler = new TargetOnlineHandler(target: connector);

			// During construction m_BlockService is still null, because only the protected setter
			// assigns it. This assignment therefore stores an empty target and clears the remote
			// online handler without installing block or plc handlers.
			this.RemoteTarget     = new WizardControllerTarget();
			m_AdapterUtilities     = new WizardPropertyAdapterUtilities (service: this);

			if (this.WorkingContext != null)
			{
				// Loaded with an "as" cast, so the field stays null if the loaded object is not an
				// IconService.
				m_IconService = this.WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.IconService") as IconService;
			}

			// Dispose removes this same handler, and it must do so while EditorSupport is still
			// reachable.
			editorSupportBase.NotificationServiceClient.Add(BlockConnectionPointData.TypeId,
															this.OnBlockConnectionPointDataChanged);
		}

		#region global objects methods
		/// <summary>
		/// Initializes the local data object for the given data block.
		/// </summary>
		/// <param name="dataBlock">Data block.</param>
		public void InitLocalDataObject(ICoreObject dataBlock)
		{
			if (dataBlock == null)
			{
				// A null block clears both the container's local data object and the connector
				// service's local object, so ConnectorService must be set before this call.
				this.EditorSupport.DataContainer.DataObjectLocal = null;
				m_ConnectorService.PropertyAdapterHandler.LocalTobObject                                             = null;
				return;
			}

			// The true argument builds the data object for the local side. The remote counterpart
			// passes false.
			this.SetLocalDataObject(dataObject: WizardDataObject.CreateDataObject(service:     this,
																				  dataBlock,
																				  true));
		}

		public void SetLocalDataObject(IWizardDataObject dataObject)
		{
			this.EditorSupport.DataContainer.DataObjectLocal = dataObject;
		}

		private void OnBlockConnectionPointDataChanged(object sender, NotificationEventArgs e)
		{
			if (e == null) {
				return;
			}

			// Reset notifications are forwarded with ObjectId.Null whether or not a local data
			// object exists.
			if (e.NotificationType == NotificationType.Reset) {
				this.EditorSupport.PropertyAdapterHandlerDecorator.OnLocalBlockConnectionPointDataChanged(this, e, ObjectId.Null);
				return;
			}

			// Without a local connection point there is nothing to match, so the remote partner is
			// not checked either.
			if (this.EditorSupport.DataContainer.DataObjectLocal?.ConnPoint == null) {
				return;
			}

			ObjectId id = this.EditorSupport.DataContainer.DataObjectLocal.ConnPoint.Id;

			// One notification can trigger both the local and the remote handler when it carries
			// the ids of both connection points.
			if (e.ContainsIdOfInterest(id: id)) {
				this.EditorSupport.PropertyAdapterHandlerDecorator.OnLocalBlockConnectionPointDataChanged(this, e, id);
			}

			// The remote connection point is reached through the local data object's connection
			// info. A missing info or missing partner ends the handling here.
			ICoreObject remoteConnCore = this.EditorSupport.DataContainer.DataObjectLocal?.GetConnInfo()?.RemoteConnPointCoreObject;

			if (remoteConnCore == null) {
				return;
			}

			id = remoteConnCore.Id;
			if (e.ContainsIdOfInterest(id: id)) {
				this.EditorSupport.PropertyAdapterHandlerDecorator.OnRemoteBlockConnectionPointDataChanged(this, e, id);
			}
		}

		/// <summary>
		/// Initializes the remote data object for the given data block.
		/// </summary>
		/// <param name="dataBlock">Data block.</param>
		public void InitRemoteDataObject(ICoreObject dataBlock)
		{
			if (dataBlock == null)
			{
				// A null block clears the container's remote data object and the connector
				// service's remote object.
				this.EditorSupport.DataContainer.DataObjectRemote = null;
				m_ConnectorService.PropertyAdapterHandler.RemoteTobObject                                               = null;
				return;
			}

			// If the current remote data object already wraps this block, it is kept. Calling
			// twice with the same block builds the object only once.
			if ((this.EditorSupport.DataContainer.DataObjectRemote != null) &&
				Object.Equals(objA: this.EditorSupport.DataContainer.DataObjectRemote.CoreObject, objB: dataBlock))
			{
				return;
			}

			this.SetRemoteDataObject(dataObject: WizardDataObject.CreateDataObject(service:     this,
																				   dataBlock,
																				   false));
		}

		public void SetRemoteDataObject(IWizardDataObject dataObject)
		{
			this.EditorSupport.DataContainer.DataObjectRemote = dataObject;
		}
		#endregion

		#region override methods

		/// <summary>
		/// The base implementation does nothing. Derived services override it to react to a deleted
		/// object.
		/// </summary>
		public virtual void ResetService(ICoreObject deletedObject,
										 Boolean     resetRemotePartner)
		{
		}

		#endregion
		#endregion

		#region public methods.
		/// <summary>
		/// Summarizes the validation states of the property adapters.
		/// </summary>
		private ErrorState PropertyAdapterSummary()
		{
			// Any false entry yields Error, and an empty dictionary yields Valid. For example, {A:
			// true, B: false} gives Error and {A: true} gives Valid.
			foreach (Boolean state in m_ValidationStates.Values)
			{
				if (state == false)
				{
					return ErrorState.Error;
				}
			}

			return ErrorState.Valid;
		}

		/// <summary>
		/// Update the network overview
		/// </summary>
		/// <param name="errorState"></param>
		/// <param name="propertyAdapter"></param>
		internal void UpdatePropertyPageStatus(ErrorState errorState, IPropertyAdapter propertyAdapter)
		{
			TreeNodeStatusPropertyAdapter treeNodeStatus         = null;
			// The tree node adapter is looked up by name. If it is missing or of another type,
			// only the local state is computed and nothing is shown.
			if (BasePropertyContainer.ContainsKey("Connection_Status"))
			{
				treeNodeStatus = BasePropertyContainer["Connection_Status"] as TreeNodeStatusPropertyAdapter;
			}

			PropertyAdapterTreeNodeState treeNodeState = PropertyAdapterTreeNodeState.Valid;

			if (errorState == ErrorState.Error)
			{
				treeNodeState = PropertyAdapterTreeNodeState.Error;
			}

			if (treeNodeStatus != null)
			{
				treeNodeStatus.PropertyValue = treeNodeState;
			}
		}

		public void UpdateIconState(Boolean validationState,  IPropertyAdapter propertyAdapter)
		{
			#region check parameter/preconditions

			if (propertyAdapter == null)
			{
				throw new ArgumentNullException("propertyAdapter");
			}

			// Adapters that ignore validation return before their state is stored, so they never
			// influence the summary.
			if (propertyAdapter is IValidationPropertyAdapter)
			{
				IValidationPropertyAdapter adapter = propertyAdapter as IValidationPropertyAdapter;

				if (adapter.IgnoreValidation)
				{
					return;
				}
			}
			#endregion

			String propertyName         = propertyAdapter.PropertyName;

			// The latest result overwrites any earlier result for the same property name.
			m_ValidationStates[propertyName] = validationState;

			// A false result is Error immediately, while a true result is Valid only if every
			// stored state is true. For example, if A was stored false earlier and B now reports
			// true, the result is still Error.
			ErrorState error            = validationState ? PropertyAdapterSummary() : ErrorState.Error;

			this.UpdatePropertyPageStatus(errorState: error, propertyAdapter: propertyAdapter);
		}

		/// <summary>
		/// Set param ID.
		/// </summary>
		/// <param name="id">Connection ID.</param>
		public void SetParam_ID(int id)
		{
			// The invariant culture gives plain digits, so 12 becomes "12" regardless of the
			// user's locale.
			SetParam_ID(id: id.ToString(provider: CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Set param ID.
		/// </summary>
		/// <param name="id">Connection ID.</param>
		public void SetParam_ID(String id)
		{
			UInt16 connectionId;
			// Reads the current ID only to compare it with the new one. For NotNumeric or
			// NumberNotVisible results the page value is not written.
			WizardGetParamIdResult getId = this.GetParam_ID(value: out connectionId);
			String prevVal               = connectionId.ToString(provider: CultureInfo.InvariantCulture);

			// Set only changed ID since it's logged and leads to wrong project mod mark.
			if (getId == WizardGetParamIdResult.NumberOutOfRange ||
				getId == WizardGetParamIdResult.NumberValid ||
				getId == WizardGetParamIdResult.NumberDefault)
			{
				// For out-of-range and default results the previous value is "0", because
				// GetParam_ID leaves the out value at zero. If the current value "W#16#A" parses
				// to 10, then prevVal is "10" and setting "10" writes nothing.
				if (Object.Equals(objA: id.GetHashCode(), objB: prevVal.GetHashCode()) == false)
				{
					PropertyPageSupport.SetValue("ID", id);
				}
			}

			// The handler's local connection ID is updated on every call, even when the page value
			// was left unchanged.
			this.EditorSupport.PropertyAdapterHandlerDecorator.PropertyAdapterHandler.SetConnectionIdLocal(GetDictionaryPropertyAdapter(adapterName: "TechFunc.ID"), id);
		}

		public WizardGetParamIdResult CheckSettingIdRange(String iecplString)
		{
			Int32 connId;

			// Null or unparsable text gives NotNumeric. Both bounds from SettingsService are
			// inclusive, so with bounds 1 and 100, 100 is NumberValid and 0 is NumberOutOfRange.
			if (iecplString == null ||
				(WizardStringUtilities.IECPLNumberToInt(iecplString, out connId) == false))
			{
				return WizardGetParamIdResult.NotNumeric;
			}

			if (connId < this.SettingsService.ConnectionIdMinDec ||
				 connId > this.SettingsService.ConnectionIdMaxDec)
			{
				return WizardGetParamIdResult.NumberOutOfRange;
			}

			return WizardGetParamIdResult.NumberValid;
		}

		/// <summary>
		/// Returns current network connection ID.
		/// </summary>
		public WizardGetParamIdResult GetParam_ID(out UInt16 value)
		{
			// The checks run in this order: missing page support gives default, a null value gives
			// not visible, and an empty string or "W#16#0" (any case) gives default. Only then is
			// the range check done. value is non-zero only for NumberValid.
			value = 0;                                                      // Use Zero Id to indict default id.

			if (PropertyPageSupport == null)
			{
				return WizardGetParamIdResult.NumberDefault;
			}

			object paramId = PropertyPageSupport.GetValue("ID");

			if (paramId == null)
			{
				return WizardGetParamIdResult.NumberNotVisible;             // Hide network connection Id input box.
			}

			String stringValue = paramId.ToString();

			if (stringValue.Length <= 0)
			{
				return WizardGetParamIdResult.NumberDefault;
			}

			if (String.Compare(strA:           stringValue,
							   strB:           "W#16#0",
							   culture:        CultureInfo.InvariantCulture,
							   options:        CompareOptions.IgnoreCase)  ==  0)
			{
				return WizardGetParamIdResult.NumberDefault;
			}

			WizardGetParamIdResult retVal = CheckSettingIdRange(iecplString: stringValue);

			if (retVal == WizardGetParamIdResult.NumberValid)
			{
				// The value is the parsed IEC literal, so "W#16#A" gives 10 as "10" does.
				WizardStringUtilities.IECPLNumberToInt(stringValue, out Int32 connId);
				value = (UInt16)connId;
			}

			return retVal;
		}

		/// <summary>
		/// Set parameter
		/// </summary>
		public void SetParam_ADDR(String value)
		{
			// ADDR is built only for a non-empty name and a local data object that is a global DB.
			// For example, MyDb becomes "MyDb".ADDR_Send. In every other case an empty string is
			// written, which clears the parameter.
			IWizardDataObject dataObject = EditorSupport.DataContainer.DataObjectLocal;


			if (String.IsNullOrEmpty(value) == false  &&  dataObject != null  &&  dataObject.IsGlobalDb)
			{
				if (value.StartsWith("\"") == false)
				{
					value = "\"" + value;
				}

				if (value.EndsWith("\"") == false)
				{
					value = value + "\"";
				}

				value = value + ".ADDR_Send";
			}
			else
			{
				value = String.Empty;
			}

			// The value is written only when the property page has an environment target.
			if (PropertyPageSupport.EnvironmentTarget != null)
			{
				PropertyPageSupport.SetValue("ADDR", value);
			}
		}

		/// <summary>
		/// Set parameter CONNECT
		/// </summary>
		public void SetParam_CONNECT(String value)
		{
			// CONNECT is written only when the property page has an environment target.
			if (PropertyPageSupport.EnvironmentTarget == null) {
				return;
			}

			// A non-empty name is always put in quotes, while the ".ConnectionData" suffix is
			// added only for a local global DB. For example, Conn becomes "Conn" or
			// "Conn".ConnectionData. Null or empty values are written unchanged.
			if (String.IsNullOrEmpty(value) == false) {
				if (value.StartsWith("\"") == false) {
					value = "\"" + value;
				}

				if (value.EndsWith("\"") == false) {
					value = value + "\"";
				}

				IWizardDataObject dataObject = EditorSupport.DataContainer.DataObjectLocal;

				if (dataObject != null && dataObject.IsGlobalDb)
				{
					value = value + ".ConnectionData";
				}
			}

			PropertyPageSupport.SetValue("CONNECT", value);
		}

		public WizardConnectorServiceBase ConnectorService {
			get { return m_ConnectorService; }
			set { m_ConnectorService = value; }
		}

		public String GetParam_CONNECT()
		{
			object connectValue = PropertyPageSupport.GetValue("CONNECT");

			// Returns the stored value with its connect formatting stripped, or null when no value
			// is stored.
			String value = (connectValue != null) ? (WizardStringUtilities.StripConnectParameterFormatting(connectValue.ToString())) : null;

			return value;
		}

		/// <summary>
		/// Set parameter CONT.
		/// </summary>
		public void SetParam_CONT(String value)
		{
			// Null page support and null or empty values are ignored, so this method never clears
			// CONT.
			if ((PropertyPageSupport == null)  ||  String.IsNullOrEmpty(value))
			{
				return;
			}

			// GetParam_CONT returns an empty string rather than null, so the length check below
			// can run on prevVal.
			String prevVal = this.GetParam_CONT();

			// Set only changed CONT since it's logged and leads to wrong project mod mark.
			if (value.ToUpper(culture: CultureInfo.InvariantCulture) == "TRUE")
			{
				if (String.IsNullOrEmpty(value: prevVal))
				{
					PropertyPageSupport.SetValue("CONT", "TRUE");
				}
			}
			else if (value == "SHOW_CONT")
			{
				if (prevVal.Length == 0)
				{
					PropertyPageSupport.SetValue("CONT", "FALSE");
				}
			}
		}

		public String GetParam_CONT()
		{
			// Missing page support or a missing value both give an empty string.
			object contValue = PropertyPageSupport?.GetValue("CONT");

			return (contValue != null) ? (Convert.ToString(value: contValue)) : (String.Empty);
		}

		/// <summary>
		/// Set the 'Interface' element's id depending on a given object
		/// </summary>
		public void SetInterfaceFromDataObject(IWizardDataObject dataObject)
		{
			//
			// Check preconditions
			//

			if (dataObject?.DataManager == null) {
				return;  // <= EXIT
			}

			ICoreObject blockContainer         = null;
			IWizardDataContainer container     = this.EditorSupport.DataContainer;

			// The block container is chosen by the data object's side: LocalTarget for local,
			// RemoteTarget.Target for remote, and LocalTarget when neither applies. Reading
			// RemoteTarget may itself reset a deleted remote target.
			if (dataObject.DbDataLayerPartner == DataLayerPartner.Local) {
				blockContainer                 = container.LocalTarget;
			}

			if (dataObject.DbDataLayerPartner == DataLayerPartner.Remote) {
				blockContainer     = this.RemoteTarget.Target;
			}
			if (blockContainer == null) {  // fallback lFd.
				blockContainer     = container.LocalTarget;
			}

			//
			// First, check if the passed 'dataObject' stores an integration data (FDL).
			// If yes, we have to search for the network interface backwards (= module/submodule).
			//
			UInt32 ifId = 0;

			// The interface id defaults to 0 when the data object has no value. Convert.ToUInt32
			// throws if the stored value cannot be converted.
			var ifIdObj = dataObject.GetValue("interfaceID"); // tcp/iso1.3
            if (ifIdObj != null) {
				ifId = Convert.ToUInt32(ifIdObj);
			}

			WizardListElementInterface iface = null;
			IWizardPropertyAdapterBase localPropertyAdapter = null;

			// The branch is chosen by the type of LocalUdt, not by the passed data object. ISO
			// native blocks search the container itself, while the other listed types search its
			// linked logical container. Unlisted types leave both iface and the adapter null and
			// end at the exit under the else branch.
			String dbType = WizardBlockUtilities.GetDbType(this.LocalUdt);
            switch (dbType)
            {
				case "TCON_ISOnative":
					iface                      = Utilities.GetInterfaceListElementByLaddr((int)ifId, blockContainer);
					localPropertyAdapter       = GetDictionaryPropertyAdapter(adapterName: "TechFunc.InterfaceListLocal");
					break;

				case "DB":
				case "TCON_IP_v4":
				case "TCON_IP_RFC":
				case "TCON_Configured":
					iface                      = Utilities.GetInterfaceListElementByLaddr((int)ifId,
																										blockContainer.GetLinkedObject(BaseDeviceItemData.LogicalContainer));
					// For these types, a remote data object selects the partner interface list,
					// which the valid-interface branch below then passes to SetRemoteInterface.
					localPropertyAdapter       = (dataObject.DbDataLayerPartner == DataLayerPartner.Local) ?
													(GetDictionaryPropertyAdapter(adapterName: "TechFunc.InterfaceListLocal")) :
													(GetDictionaryPropertyAdapter(adapterName: "TechFunc.InterfaceListPartner"));
					break;
				default:
					break;
			}

			var helper = this.ConnectorService?.PropertyAdapterHandler;
			if (helper == null)
				return; // <= EXIT

			if (iface != null)
			{
				if (this.ConnectorService == null)
					return; // <= EXIT

				// An interface that is not valid for an unknown connection type is replaced by the
				// interfaces derived from the wizard configuration. Each side is set only when one
				// was determined, and the partner side only when its adapter exists.
				if (!helper.CheckValidInterfaces(WizardConnectionType.Unknown, iface))
				{
					if (localPropertyAdapter == null)
						localPropertyAdapter = GetDictionaryPropertyAdapter(adapterName: "TechFunc.InterfaceListLocal");

					object localInterface = helper.DetermineInterfaceFromWizardConfig(true);
					object partnerInterface = helper.DetermineInterfaceFromWizardConfig(false);

                    if (localInterface != null)
						helper.SetLocalInterface(localPropertyAdapter, localInterface);

					if (partnerInterface == null)
						return; // <= EXIT

					IWizardPropertyAdapterBase partnerPropertyAdapter = GetDictionaryPropertyAdapter(adapterName: "TechFunc.InterfaceListPartner");
					if (partnerPropertyAdapter != null)
						helper.SetRemoteInterface(partnerPropertyAdapter, partnerInterface);
				}
				else
				{
					// The found interface is valid and goes to the side the data object belongs
					// to. For ISO native this uses the local list adapter even on the remote side.
					if (localPropertyAdapter == null)
						localPropertyAdapter = GetDictionaryPropertyAdapter(adapterName: "TechFunc.InterfaceListLocal");
                    if (dataObject.DbDataLayerPartner == DataLayerPartner.Local)
						helper.SetLocalInterface(localPropertyAdapter, iface);
					else
					    helper.SetRemoteInterface(localPropertyAdapter, iface);
				}
			}
			else
			{
				if (this.ConnectorService == null || localPropertyAdapter == null)
					return; // <= EXIT
				// No interface matched the id, so a WL status element is placed in the local or
				// partner list, depending on the data object's side.
				var WizardListWL= new WizardListElementInterface(interfaceStatus: WizardInterfaceStatusType.WL);
				if (dataObject.DbDataLayerPartner == DataLayerPartner.Local)
					helper.SetLocalInterface(localPropertyAdapter, WizardListWL);
				else
				{
					localPropertyAdapter = GetDictionaryPropertyAdapter(adapterName: "TechFunc.InterfaceListPartner");
					helper.SetRemoteInterface(localPropertyAdapter, WizardListWL);
				}
			}
		}

		/// <summary>
		/// Checks if a ConnectionDescription UDT or DB instance was created.
		/// </summary>
		/// <returns>True or false.</returns>
		public Boolean LocalUdtDBExists()
		{
			// UDT or DB copied to the working storage.
			return (EditorSupport.DataContainer.LocalUdt != null);
		}

		/// <summary>
		/// Gets the online helper of this service.
		/// </summary>
		public WizardOnlineHelper OnlineHelper {
			get {
				// Created here if the EditorSupport setter never created one, using the explicitly
				// set editor support.
				return m_OnlineHelper ?? (m_OnlineHelper = new WizardOnlineHelper(m_EditorSupport));
			}
		}

		public Boolean IsTargetOnline(ICoreObject target)
		{
			return OnlineHelper.IsTargetOnline(target: target);
		}

		/// <summary>
		/// Gets the connection information, if available.
		/// </summary>
		/// <param name="connInfo"></param>
		/// <returns>True if connection information is available.</returns>
		public virtual Boolean GetConnInfo(out IConnInfo connInfo)
		{
			// The base service reports no connection information. Derived services override this
			// method.
			connInfo             = null;
			return false;
		}

		/// <summary>
		/// Service with knowledge about all well known icons.
		/// </summary>
		public IconService IconService
		{
			[DebuggerStepThrough]
            get { return m_IconService; }
		}

		public Dictionary<String, Boolean> ValidationStates {
			get { return m_ValidationStates; }
			set { m_ValidationStates = value; }
		}

		public IDictionary<string, String> GetSupportedConnTypes()
		{
			// A new dictionary is built on each call, so callers may modify it. Each key maps to
			// itself.
			return new Dictionary<string, string>
			{
				{ "TcpConnectionPoint",        "TcpConnectionPoint"        },

				{ "UdpConnectionPoint",        "UdpConnectionPoint"        },

				{ "IsoOnTcpConnectionPoint",   "IsoOnTcpConnectionPoint"   },

				{ "IsoConnectionPoint",        "IsoConnectionPoint"        },

				{ "FdlConnectionPoint",        "FdlConnectionPoint"        }
			};
		}
		#endregion

		#region IDisposable implementation
		/// <summary>
		/// This method is used to Dispose an object without waiting for the garbage-collector to dispose it<br />
		/// Additionally it is made sure, that this Dispose method does not try to free this object again.
		/// </summary>
		public void Dispose()
		{
			// If not yet disposed, set disposed
			Dispose(disposing: (m_Disposed == false));
			// Only the first call passes true, so later calls return at the check in Dispose(bool)
			// and the cleanup runs once.
			System.GC.SuppressFinalize(obj: this);
		}

		/// <summary>
		/// Dispose this class.
		/// </summary>
		/// <param name="disposing">Do disposing or not.</param>
		protected virtual void Dispose(Boolean disposing)
		{
			if (!disposing) {
				return;
			}

			m_Disposed = true;

			// Unsubscribes first, while the connector service fallback of EditorSupport still
			// exists.
			EditorSupport.NotificationServiceClient.Remove(BlockConnectionPointData.TypeId,
															this.OnBlockConnectionPointDataChanged);

			#region  ==== derived ====
			// The block service is disposed and cleared before RemoteTarget is set to null. The
			// setter therefore skips handler removal but still clears the remote online handler
			// and the container's remote target.
			m_BlockService                                                                 ?.Dispose();                     m_BlockService                                                                          = null;
			m_SettingService                                                                = null;
			m_AdapterUtilities                                                              = null;
			m_WizardUtilities                                                              ?.Dispose();                     m_WizardUtilities                                                                       = null;
			m_ConnectorService                                                              = null;
			m_IconService                                                                   = null;
			#endregion

			RemoteTarget                                                                    = null; /* TCP */
			// With m_ConnectorService and m_WorkingContext cleared, WorkingContext and
			// EditorSupport now depend only on the local target and the explicitly set editor
			// support.
			m_WorkingContext                                                                = null;
			if (this.EditorSupport == null)
			{
				return;
			}
			this.EditorSupport.DataContainer.DataObjectRemote                               = null; /* TCP */
			this.EditorSupport.DataContainer.DataObjectLocal                                = null;
			this.EditorSupport.DataContainer.LocalTarget                                    = null; /* <= lFd-"SingleConnector" */

            // The online helper is unregistered last, after the container no longer holds targets
            // or data objects.
            m_OnlineHelper?.Unregister();                                                           m_OnlineHelper  = null;
		}
		#endregion
	}
	#endregion
}
