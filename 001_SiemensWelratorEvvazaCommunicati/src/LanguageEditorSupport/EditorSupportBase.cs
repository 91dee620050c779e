using Siemens.Automation.FrameApplication.WindowManager;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.CommonServices.Undo;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.ViewManager.SubView;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Automation.DomainServices;
using Siemens.Welrator.Evvaza.Communications;
using Siemens.Welrator.Evvaza.Communications.NotificationService;
using Siemens.Welrator.Evvaza.Communications.PGWizard;
using Siemens.Welrator.Evvaza.Communications.PropertyPages;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Helpers;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident;
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using System.Diagnostics.CodeAnalysis;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport
{
    /// <summary>
    /// Implements the callback mechanism for the WLECS, see <see cref="ILibElementSpecificSyntaxCheckFactory"/> and <see cref="WizardLibElementSpecificSyntaxCheck"/>.
    /// </summary>
    public class EditorSupportBase : ILibElementSpecificSyntaxCheckFactory, IWizardLibElementSpecificSyntaxCheckCallBack, IDlc, ILanguageEditorSupport, IServiceProvider, IPropertyContainer, IPropertyPageXmlProvider, ICommPropertyViewProvider, IDisposable
    {
        #region Fields

        private IWorkingContext m_WorkingContext;
        private IEvvazaBasicsFacade m_EvvazaBasicsFacade;
        private ITreeNodeValidationManager m_ValidationManager;
        private ITreeNodeValidationManager m_ValidationManagerConnection;
        private CommGridOverviewController m_CommGridOverviewController;
        private string m_PropertyPageSupportType;
        private Dictionary<string, IPropertyAdapter> m_Properties;
        private ResourceManager m_ResourceManager;
        private PropertyView m_PropertyView;
        private CommPropertyView m_CommPropertyView;
        private WizardConnectorServiceBase m_ConnectorService;
        private string m_WizardSupport;
        private WizardFileService m_WizardFileService;
        private WizardConnectorServiceBase m_OldConnectorService;
        private WizardPropertyAdapterHandler m_OldWizardPropertyAdapterHandler;
        private WizardSecondLevelValidation m_OldSecondLevelValidation;
        private IWizardPropertyPageSupport m_PropertyPageSupportFacade;
        private bool m_Disposed;
        private IWizardOnlineService m_WizardOnlineService;
        private Dictionary<string, ITreeNodeValidationManager> m_ValidationManagerDict = new Dictionary<string, ITreeNodeValidationManager>();
        private bool m_ActivateWizardPage = true;

        #endregion Fields

        #region WLECS

        /// <summary>
        /// <para>Is called from MCP to instantiate a language element specific syntax on a IdentCollection for a Wizard.</para>
        /// <para>
        /// Creates an Instance of <see cref="WizardLibElementSpecificSyntaxCheck"/>.
        /// </para>
        /// <para>
        /// The <see cref="IIdent"/> are transfered when <see cref="IWizardLibElementSpecificSyntaxCheckCallBack.WizardLibElementSpecificSyntaxCheckCallBack"/> is called.
        /// </para>
        /// <para>The list of some pins which should be checked will be transferred to <see cref="ILibElementSpecificSyntaxCheck"/>.</para>
        /// </summary>
        public ILibElementSpecificSyntaxCheck CreateSyntaxCheck(IInstruction instructionIdent)
        {
            WizardLibElementSpecificSyntaxCheck lESC = new WizardLibElementSpecificSyntaxCheck();
            IDictionary<string, int> pinsToBeChecked = GetPinsToBeChecked(instructionIdent);
            lESC.SetListOfPinsToBeChecked(pinsToBeChecked);
            return lESC;
        }

        private IDictionary<string, int> GetPinsToBeChecked(IInstruction instructionIdent)
        {
            Dictionary<string, int> psm_PinNumbertable = new Dictionary<string, int>();
            var commonInterface = instructionIdent.LibraryParameterInfo;

            IEnumerable<String> pinsOfInterest = GetPinsOfInterest();
            // The sequence is materialized once so the virtual override is not enumerated again
            // for every parameter.
            string[] psm_PinNames = pinsOfInterest as string[] ?? pinsOfInterest.ToArray();
            // Pin numbers are one-based positions in the instruction's parameter list. For
            // example, with parameters [REQ, ID, DONE, CONNECT] the table becomes ID=2 and
            // CONNECT=4. Pins of interest that the instruction lacks are simply absent from the
            // table.
            for (int i = 0; i < commonInterface.Length; i++)
            {
                // Add throws on a duplicate parameter name. The loop relies on parameter names
                // being unique within one instruction.
                if (psm_PinNames.Contains(commonInterface[i].Name))
                    psm_PinNumbertable.Add(commonInterface[i].Name, i + 1);
            }
            return psm_PinNumbertable;
        }

        /// <summary>
        /// Derived supports override this to have other pins checked. The default covers the
        /// connection description and connection id pins.
        /// </summary>
        internal virtual IEnumerable<String> GetPinsOfInterest()
        {
            return new[] { "CONNECT", "ID" };
        }

        /// <summary>
        /// <para>The User set some values in a Wizard and arrives Back a new Check.</para>
        /// <para>
        /// Connect the <see cref="IIdent"/> to the <see cref="WizardPropertyAdapterHandler"/>
        /// </para>
        /// </summary>
        public void WizardLibElementSpecificSyntaxCheckCallBack(
            IDictionary<string, IIdent> identCollection)
        {
            // Only the SCL property page support forwards wizard results through this callback.
            // Other supports deliver parameter changes via ParameterChanged instead, and would get
            // each change twice if this ran for them.
            if (this.PropertyPageSupportType != "Siemens.Welrator.PlcLanguages.SclPLL.SCLTechnological.SCLPropertyPageSupport")
            {
                return;
            }

            if (identCollection == null)
            {
                return;
            }
            foreach (var identPair in identCollection)
            {
                var ident = identPair.Value;
                var pinName = identPair.Key;
                PropertyAdapterHandlerDecorator.OnPropertyPageSupportPropertyChanged(pinName, ident);
            }
        }

        #endregion WLECS

        #region Properties

        /// <summary>
        /// Gets or sets the controller interface between grid - view and ip2muservice.
        /// </summary>
        protected CommMuNoteController CommMuNoteController { get; set; }

        /// <summary>
        /// The WizardUndoManager we are using.
        /// </summary>
        internal IWizardUndoManager WizardUndoManager { get; private set; }

        /// <summary>
        /// NotificationServiceClient
        /// </summary>
        internal INotificationServiceClient NotificationServiceClient { get; private set; }

        /// <summary>
        /// Gets a value indicating whether is MU local session.
        /// </summary>
        internal bool IsMuLocalSession
        {
            get { return EditorUtilitiesFactory.IsLocalSessionPersistenceContext(m_WorkingContext); }
        }

        /// <summary>        
        /// Gets a value indicating whether is working in an Undo/Redo
        /// </summary>
        protected bool IsUndoRedo
        {
            get { return this.WizardUndoManager.IsUndoRedo; }
        }

        /// <summary>        
        /// Gets or sets a value indicating whether the DLC is loaded
        /// </summary>
        private bool IsLoaded { get; set; }

        /// <summary>
        /// Gets the property adapter handler decorator.
        /// </summary>
        /// <value>
        /// The property adapter handler decorator.
        /// </value>
        internal WizardPropertyAdapterDecorator PropertyAdapterHandlerDecorator { get; private set; }

        /// <summary>
        /// Gets or sets the second level validation controller.
        /// </summary>
        /// <value>
        /// The second level validation controller.
        /// </value>
        internal WizardSecondLevelValidationController SecondLevelValidationController { get; private set; }

        /// <summary>        
        /// Gets or sets the <see cref="IWizardPropertyPageSupport"/>
        /// </summary>
        protected internal IWizardPropertyPageSupport PropertyPageSupportFacade
        {
            get { return m_PropertyPageSupportFacade; }
            set
            {
                m_PropertyPageSupportFacade = value;
                // A null facade resets the type name to empty, so the type-name comparisons
                // elsewhere simply fail rather than throw.
                if (m_PropertyPageSupportFacade == null)
                {
                    m_PropertyPageSupportType = string.Empty;
                    return;
                }
                Type theType = m_PropertyPageSupportFacade.GetType();
                m_PropertyPageSupportType = theType.FullName;
            }
        }

        /// <summary>
        /// Gets the type name of the <see cref="IPropertyPageSupport"/>.
        /// </summary>
        private string PropertyPageSupportType
        {
            get { return m_PropertyPageSupportType; }
        }

        /// <summary>        
        /// Gets or sets the PropertiView 
        /// </summary>
        public virtual PropertyView PropertyViewControl
        {
            get
            {
                // A disposed view is dropped here, so callers get null instead of a dead control.
                if (m_PropertyView != null && m_PropertyView.IsDisposed)
                    m_PropertyView = null;

                return m_PropertyView;
            }
            set
            {
                // Equal assignment is ignored, so the removal handler is never subscribed twice.
                if (Equals(m_PropertyView, value)) return;

                if (m_PropertyView != null)
                    m_PropertyView.PVCChildControlRemoved -= PropertyView_PVCChildControlRemoved;

                m_PropertyView = value;

                if (m_PropertyView != null)
                    m_PropertyView.PVCChildControlRemoved += PropertyView_PVCChildControlRemoved;
            }
        }

        /// <summary>
        /// Gets a wrapper object for our PropertyView and the Frame instance
        /// </summary>
        public CommPropertyView CommPropertyView
        {
            get
            {
                return m_CommPropertyView;
            }

            set
            {
                m_CommPropertyView = value;
            }
        }

        /// <summary>
        /// Gets or sets the class comment.
        /// </summary>
        public String SupportClassComment { get; set; }

        /// <summary>        
        /// Gets or sets the <see cref="WizardConnectorServiceBase"/>.
        /// </summary>
        /// <value>
        /// The connector service.
        /// </value>
        public virtual WizardConnectorServiceBase ConnectorService
        {
            get
            {
                return m_ConnectorService;
            }
            set
            {
                m_ConnectorService = value;
            }
        }

        /// <summary>        
        /// Gets the ValidationManager
        /// </summary>
        public virtual ITreeNodeValidationManager ValidationManager
        {
            get { return m_ValidationManager; }
            protected set { m_ValidationManager = value; }
        }

        /// <summary>        
        /// Gets the Validationmanager that manages the node which represents the communication status.
        /// </summary>
        public virtual ITreeNodeValidationManager ValidationManagerConnection
        {
            get { return m_ValidationManagerConnection; }
            protected set { m_ValidationManagerConnection = value; }
        }

        /// <summary>
        /// Ask implementation for its own implementation of the DIP extension point <code>IWizardCallback</code>.
        /// </summary>
        /// <returns>A dictionary holding the connector service under the key "CommMuLabel"</returns>
        public virtual IDictionary<string, object> GetWizardCallbackSupport()
        {
            // PgtConService is used only when no connector service has been set.
            var rs = new Dictionary<string, object>
                 {
                     { "CommMuLabel" , ConnectorService ?? (object)PgtConService }
                 };
            return rs;
        }

        /// <summary>
        /// Gets or sets the controller interface between grid - view and ip2muservice.
        /// </summary>
        public virtual CommGridOverviewController GridOverviewController
        {
            get { return m_CommGridOverviewController; }
            set { m_CommGridOverviewController = value; }
        }

        /// <summary>
        /// <para>This property must be set to true, when the check of data in the wizard itself was done and no more data checks are needed from outside.</para>
        /// <para>If the property is set to true, the second plausibility check has been completed by the Wizard itself.</para>
        /// <para>In this case the PropertyPageSupport does not try to call the second check and does not override error messages coming from the Wizard itself.</para>
        /// </summary>
        public virtual bool IsChecked { get; set; }     // encapsulation

        /// <summary>
        /// Gets the wizard file service.
        /// </summary>
        /// <value>
        /// The wizard file service.
        /// </value>
        internal WizardFileService WizardFileService
        {
            // The service is created lazily. Unload sets the field back to null, so a later access
            // creates a fresh instance.
            get { return m_WizardFileService ?? (m_WizardFileService = new WizardFileService()); }
        }

        /// <summary>
        /// Gets the working context.
        /// </summary>
        /// <value>
        /// The working context.
        /// </value>
        internal IWorkingContext WorkingContext
        {
            get { return m_WorkingContext; }
        }

        /// <summary>
        /// Gets the evvaza basics facade.
        /// </summary>
        /// <value>
        /// The evvaza basics facade.
        /// </value>
        internal IEvvazaBasicsFacade EvvazaBasicsFacade
        {
            get
            {
                // The facade is loaded on first use and kept. The WorkingContext must already be
                // attached at this point.
                if (m_EvvazaBasicsFacade == null)
                {
                    m_EvvazaBasicsFacade = WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Basics.Basics.EvvazaBasicsFacade", false) as IEvvazaBasicsFacade;
                }
                return m_EvvazaBasicsFacade;
            }
        }

        /// <summary>
        /// Gets the wizard online service.
        /// </summary>
        internal IWizardOnlineService WizardOnlineService
        {
            get { return m_WizardOnlineService; }
        }

        /// <summary>
        /// Contains all data which is needed in a wizard
        /// </summary>
        internal IWizardDataContainer DataContainer { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Load this DLC.
        /// </summary>
        internal void Load()
        {
            LoadInternal();
        }

        /// <summary>
        /// Template-Methode to allow overwriting of Load.
        /// </summary>
        protected virtual void LoadInternal()
        {
            // LoadInternal needs WorkingContext and WizardUndoManager, so it may run only after
            // Attach and PostAttach. WizardUndoManager is dereferenced below without a null check.
            IDeviceSpecificStrategyFactory deviceSpecificFactory = new DeviceSpecificStrategyFactory(this.EvvazaBasicsFacade);


            NotificationServiceClient = WorkingContext.DlcManager.Load("Siemens.Welrator.Evvaza.Communications.NotificationService.NotificationServiceClient") as INotificationServiceClient;
            PropertyAdapterHandlerDecorator = new WizardPropertyAdapterDecorator(WorkingContext);

            SecondLevelValidationController = new WizardSecondLevelValidationController();

            this.IsChecked = false;

            m_Properties = new Dictionary<string, IPropertyAdapter>();
            Utilities = new WizardUtilities();

            DataContainer = new WizardDataContainer(deviceSpecificFactory);
            
            // IsLoaded gates Unload, so resources created above are released only once per Load.
            IsLoaded = true;


            // Alle EditorSupport's am WLECS anmelden
            WizardLibElementSpecificSyntaxCheck.RegisterEditorSupport(this);
            // Every completed undo step reloads the connector data, keeping the wizard in line
            // with the restored values.
            WizardUndoManager.Executed += m_WizardUndoManager_Executed;
            
            m_WizardOnlineService = new WizardOnlineService();
        }

        #region IDlc



        /// <summary>
        /// Gets the working context.
        /// </summary>
        /// <value><see cref="IWorkingContext"/></value>
        IWorkingContext IDlc.WorkingContext
        {
            get { return m_WorkingContext; }
        }

        /// <summary>
        /// Called, after this instance was pushed on the stack .
        /// </summary>
        /// <param name="workingContext">The working context</param>
        bool IDlc.Attach(IWorkingContext workingContext)
        {
            AttachInternal(workingContext);
            return true;
        }
       
        /// <summary>
        /// Called after the DLC was attached to the stack
        /// </summary>
        void IDlc.PostAttach()
        {
            // The undo manager is loaded only here, after attach. Calling Load before PostAttach
            // fails when the Executed handler is subscribed.
            WizardUndoManager = (IWizardUndoManager)m_WorkingContext.DlcManager.Load("Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.WizardUndoManager");
        }

        /// <summary>
        /// Called before this instance is popped from the stack, only GUI is possibly destroyed. Use it for releasing any resources, you do not still need other resources after. 
        /// </summary>
        void IDlc.PreDetach()
        {
            // Dispose runs Unload, which unsubscribes from the undo manager. It must therefore run
            // before the undo manager itself is unloaded below.
            Dispose();
            if (WizardUndoManager == null)
            {
                return;
            }

            m_WorkingContext.DlcManager.Unload((IDlc)WizardUndoManager);
            WizardUndoManager = null;
        }     

        /// <summary>
        /// Called when instance is removed from stack. Use it for releasing all other OS resources you cannot still use in Dispose method.
        /// </summary>
        void IDlc.Detach()
        {

            // Detach only drops the context. All other resources are expected to be released in
            // PreDetach.
            m_WorkingContext = null;
        }

        /// <summary>
        /// Can this instance be unloaded? 
        /// </summary>
        PreDetachResults IDlc.CanUnload
        {
            get { return PreDetachResults.Ok; }
        }

        string IDlc.ClassName
        {
            get { return GetType().FullName; }
        }

        /// <summary>
        /// Clones the DLC.
        /// </summary>
        /// <param name="workingContext">The working context.</param>
        /// <returns></returns>
        IDlc IDlc.Clone(IWorkingContext workingContext)
        {
            // The clone is created through the parameterless constructor of the runtime type, so
            // every derived support needs one. The clone shares no state with this instance apart
            // from the working context.
            EditorSupportBase objClone = Activator.CreateInstance(GetType()) as EditorSupportBase;
            if (objClone == null)
            {
                return null;
            }
            objClone.AttachInternal(workingContext);

            return objClone;
        }

        /// <summary>
        /// Dispose all resources of this instance on. 
        /// </summary>
        public void Dispose()
        {
            // After the first call the controllers are no longer disposed again, but Unload still
            // runs. Repeated calls are harmless because Unload returns early once IsLoaded is
            // false.
            Dispose(!m_Disposed);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "All dispose always lead to high complexity")]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_CommGridOverviewController != null)
                {
                    m_CommGridOverviewController.Dispose();
                    m_CommGridOverviewController = null;
                }

                if (CommMuNoteController != null)
                {
                    CommMuNoteController.Dispose();
                    CommMuNoteController = null;
                }
            }

            // Unload runs for both values of disposing.
            Unload();
            m_Disposed = true;
        }

        #endregion IDlc

        /// <summary>
        /// Load or unloading this DLC.
        /// </summary>
        internal void Unload()
        {
            Unload(IsLoaded);
        }

        /// <summary>
        /// Template-Methode to allow overwriting of Unload.
        /// </summary>
        /// <param name="unloading">if set to <c>true</c> [unloading].</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Needed to log any exception")]
        protected virtual void Unload(bool unloading)
        {
            // A support that was never loaded, or was already unloaded, is left untouched.
            if (!unloading)
            {
                return;
            }

            // unloading (other case should not occur)
            WorkingContext.DlcManager.Unload((IDlc)NotificationServiceClient);
            WizardLibElementSpecificSyntaxCheck.UnregisterEditorSupport(this);

            if (m_CommPropertyView != null)
            {
                if (m_CommPropertyView.PropertyView != null)
                {
                    m_CommPropertyView.PropertyView.PVCChildControlRemoved -= PropertyView_PVCChildControlRemoved;
                }
            }

            IsLoaded = false;  // unloading (other case should not occur)

            if (WizardUndoManager != null)
            {
                WizardUndoManager.Executed -= m_WizardUndoManager_Executed;
            }

            // The events are removed before the facade is cleared. Otherwise the old property page
            // would keep this instance alive and call into it.
            if (PropertyPageSupportFacade != null)
            {
                PropertyPageSupportFacade.IsCollapsedChanged -= PropertyPageSupport_IsCollapsedChanged;

                PropertyPageSupportFacade.ParameterChanged -= PropertyPageSupport_ParameterChanged;
                PropertyPageSupportFacade = null;
            }

            if (m_ValidationManager != null)
            {
                ((IDisposable)m_ValidationManager).Dispose();
                m_ValidationManager = null;
            }

            if (m_ValidationManagerConnection != null)
            {
                ((IDisposable)m_ValidationManagerConnection).Dispose();
                m_ValidationManagerConnection = null;
            }

            // The dictionary is nulled here. CreateOrGetTreeNodeValidatationManager recreates it
            // when it is null, but RemoveTreeNodeValidatationManager does not.
            if (m_ValidationManagerDict != null)
            {
                foreach (KeyValuePair<string, ITreeNodeValidationManager> keyValuePair in m_ValidationManagerDict)
                {
                    ((IDisposable)keyValuePair.Value).Dispose();
                }

                m_ValidationManagerDict.Clear();
                m_ValidationManagerDict = null;
            }

            // Only adapters that implement IDisposable are disposed. The dictionary itself is kept
            // so that Load can replace it.
            if (m_Properties != null)
            {
                foreach (KeyValuePair<string, IPropertyAdapter> keyValuePair in m_Properties.Where(kvp => kvp.Value is IDisposable))
                {
                    ((IDisposable)keyValuePair.Value).Dispose();
                }
                m_Properties.Clear();
            }

            if (Utilities != null)
            {
                Utilities.Dispose();
                Utilities = null;
            }

            if (m_OldConnectorService != null)
            {
                m_OldConnectorService.Dispose();
                m_OldConnectorService = null;
            }

            if (m_OldWizardPropertyAdapterHandler != null)
            {
                m_OldWizardPropertyAdapterHandler.Dispose();
                m_OldWizardPropertyAdapterHandler = null;
            }

            if (m_OldSecondLevelValidation != null)
            {
                m_OldSecondLevelValidation.Dispose();
                m_OldSecondLevelValidation = null;
            }

            if (m_ConnectorService != null)
            {
                m_ConnectorService.Dispose();
                m_ConnectorService = null;
            }

            // DataContainer is created in LoadInternal. Unload is reached only with IsLoaded true,
            // so it is set at this point.
            DataContainer.LocalCallee = null;

            m_ResourceManager = null;
            m_WizardFileService = null;
        }

        #endregion

        #region IEditorSupport Members

        /// <summary>
        /// Get Classinformations about from the Editor. Support on a special Editor not obligatory.
        /// </summary>
        /// <param name="callee"><see cref="ICoreObject"/> for abort the process.</param>
        /// <returns>Returns all supported Editors for call from Technological Editor Support.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "a simple empty implementation to support Technological Editor Support.")]
        public List<IEditorOpenCmdInfo> GetEditorOpenCmdInfos(ICoreObject callee)
        {
            var retList = new List<IEditorOpenCmdInfo>();
            IWorkingContext workingContext = null;

            // A view context is preferred. Otherwise the environment's context is used if it is a
            // view context, and the own context is the last fallback.
            if (m_WorkingContext.IsViewContext)
            {
                workingContext = m_WorkingContext;
            }

            if (workingContext == null)
            {
                if (PropertyPageSupportFacade.EnvironmentWorkingContext != null &&
                    PropertyPageSupportFacade.EnvironmentWorkingContext.IsViewContext)
                {
                    workingContext = PropertyPageSupportFacade.EnvironmentWorkingContext;
                }
                else
                {
                    workingContext = m_WorkingContext;
                }
            }

            // Two fixed entries are returned, Configuration and Diagnostic, each with the value
            // 100 and the environment target as the target.
            IEditorOpenCmdInfo prGmedInfo = new DummyEditorOpenCmdInfo(100, "Configuration", workingContext,
                                                                       PropertyPageSupportFacade.EnvironmentTarget, this);

            retList.Add(prGmedInfo);

            prGmedInfo = new DummyEditorOpenCmdInfo(100, "Diagnostic", workingContext, PropertyPageSupportFacade.EnvironmentTarget,
                                                                     this);
            retList.Add(prGmedInfo);

            return retList;
        }

        /// <summary>
        /// Obtain the property container of this editor support.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "a simple empty implementation to support Technological Editor Support.")]
        public IPropertyContainer GetPropertyContainer()
        {
            return this;
        }



        /// <summary>
        /// Set the reference to the used property page
        /// </summary>
        /// <param name="theEditor"></param>
        public void SetPropertyPageSupport(IPropertyPageSupport theEditor)
        {
            // An editor without a target is ignored completely, and the current state stays as it
            // is.
            if ((theEditor != null) && (theEditor.EnvironmentTarget == null))
            { return; }

            // Switching to another editor, or to null, first releases everything that belongs to
            // the previous one. A new facade wrapper is always created, so this comparison is true
            // for any non-null previous facade.
            if (PropertyPageSupportFacade != theEditor)
            {
                Unload();
            }

            if (theEditor == null)
            {
                return;
            }

            this.PropertyPageSupportFacade = new WizardPropertyPageSupportFacade(theEditor);


            // Load must come after the facade is set, because the adapters below and the subclass
            // hook use it.
            Load();

            // Each adapter is registered only once, because m_Properties can persist across
            // reloads.
            if (!m_Properties.ContainsKey(PropertyPageSupportAdapter.Name))
            {
                m_Properties.Add(PropertyPageSupportAdapter.Name, new PropertyPageSupportAdapter(this));
            }

            if (!m_Properties.ContainsKey(LanguageEditorSupportAdapter.Name))
            {
                m_Properties.Add(LanguageEditorSupportAdapter.Name, new LanguageEditorSupportAdapter(this));
            }

            if (!m_Properties.ContainsKey(PropertyPageXmlProviderAdapter.Name))
            {
                m_Properties.Add(PropertyPageXmlProviderAdapter.Name, new PropertyPageXmlProviderAdapter(this));
            }

            if (!m_Properties.ContainsKey(CommPropertyViewProviderAdapter.Name))
            {
                m_Properties.Add(CommPropertyViewProviderAdapter.Name, new CommPropertyViewProviderAdapter(this));
            }

            SetPropertyPageSupportInternal(theEditor);

            // when ActionListPropertyPageSupport is supported, we can not ask all events or properties.
            // maybe it would be a good side, if we have a common interface between IPropertyPageSupport and IActionListPropertyPageSupport.
            if (theEditor.GetType().FullName == "Siemens.Welrator.PlcLanguages.GraphEditor.ActionList.Logic.ActionListPropertyPageSupport")
            {
                return;
            }

            PropertyPageSupportFacade.IsCollapsedChanged += PropertyPageSupport_IsCollapsedChanged;

            PropertyPageSupportFacade.ParameterChanged += PropertyPageSupport_ParameterChanged;

            PostSetPropertyPageSupport();
        }

        /// <summary>
        /// Override to occur at the end of SetPropertyPageSupport method.
        /// </summary>
        protected virtual void PostSetPropertyPageSupport()
        {
        }

        /// <summary>
        /// Internal method to set property page support.
        /// </summary>
        /// <param name="theEditor"></param>
        protected virtual void SetPropertyPageSupportInternal(IPropertyPageSupport theEditor)
        {
        }

        #endregion

        private void PropertyPageSupport_ParameterChanged(object sender, ParameterChangedArgs args)
        {
            // This is the counterpart of the check in the syntax check callback. SCL changes
            // arrive through the callback, so they are ignored here to avoid handling them twice.
            if (PropertyPageSupportType == "Siemens.Welrator.PlcLanguages.SclPLL.SCLTechnological.SCLPropertyPageSupport")
            {
                return;
            }

            // Changes that come from undo/redo must not be written back to the wizard again. That
            // would create new undo entries while the undo is still running.
            if (WizardUtilities.IsUndoContextStatic(m_WorkingContext) || IsUndoRedo)
            {
                return;
            }

            var parameterIdent = PropertyPageSupportFacade.GetIdent(args.ParameterName);
            PropertyAdapterHandlerDecorator.OnPropertyPageSupportPropertyChanged(args.ParameterName, parameterIdent);
        }

        /// <summary>
        /// Called when IsCollapsed property changed
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event arguments.</param>
        [SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespacesShouldNotReferenceExternalAssemblyTypes", Justification = "M114324:Validation")]
        public virtual void PropertyPageSupport_IsCollapsedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Create Or Get Tree Node Validatation Manager.
        /// </summary>
        /// <returns>a ITreeNodeValidationManger.</returns>
        protected ITreeNodeValidationManager CreateOrGetTreeNodeValidatationManager(string id)
        {
            if (m_ValidationManagerDict == null)
            {
                m_ValidationManagerDict = new Dictionary<string, ITreeNodeValidationManager>();
            }

            ITreeNodeValidationManager validationManager;
            m_ValidationManagerDict.TryGetValue(id, out validationManager);
            if (validationManager == null)
            {
                // create new treenode validation manager
                validationManager = new TreeNodeStatusPropertyAdapter();
                // The icons are loaded from resources only when the shared icon cache is still
                // empty.
                if (!((TreeNodeStatusPropertyAdapter)validationManager).SingleIconCache.IsCached)
                {
                    var resourceSource = ResourceManager;
                    var defaultIcon = resourceSource.GetObject("ICO_PE_Tree_StepDefault") as Icon;
                    var errorIcon = resourceSource.GetObject("ICO_PE_Tree_Error") as Icon;
                    var okIcon = resourceSource.GetObject("ICO_PE_Tree_StepDone") as Icon;
                    validationManager.SetIcons(defaultIcon, okIcon, errorIcon);
                }

                // Add to parent property adapter
                m_ValidationManagerDict.Add(id, validationManager);
                // The manager is registered in both dictionaries. Adding an id that already exists
                // only in m_Properties throws here.
                m_Properties.Add(id, (IPropertyAdapter)validationManager);
            }
            else
            {
                // This re-registers a manager that survives in the dictionary after m_Properties
                // was cleared by Unload.
                if (!m_Properties.ContainsKey(id))
                {
                    m_Properties.Add(id, (IPropertyAdapter)validationManager);
                }
            }

            return validationManager;
        }

        protected bool RemoveTreeNodeValidatationManager(string id)
        {
            ITreeNodeValidationManager validationManager;
            // Nothing is removed if m_ValidationManagerDict was nulled by Unload and not yet recreated.
            if (m_ValidationManagerDict == null)
            {
                return false;
            }
            m_ValidationManagerDict.TryGetValue(id, out validationManager);
            if (validationManager == null)
            {
                return false;
            }

            m_Properties.Remove(id);

            return m_ValidationManagerDict.Remove(id);
        }

        /// <summary>
        /// Gets the resource manager.
        /// </summary>
        /// <value>
        /// The resource manager.
        /// </value>
        protected ResourceManager ResourceManager
        {
            get
            {
                return m_ResourceManager ??
                       (m_ResourceManager = new ResourceManager("Siemens.Welrator.Evvaza.Communications.Resources.Communications", Assembly.GetExecutingAssembly()));
            }
        }


        /// <summary>
        /// Call from PE Output Window if select this PropertyTab
        /// </summary>
        public string GetObjectTypeNameForPropertyTab()
        {
            // The property tab type is returned only while the tab view stays open. Otherwise null
            // is returned.
            return !CloseTabView() ? "Siemens.Welrator.PlcLanguages.FLGraphicEditor.View.Selection.PropertySelectionManager+TOPropertyContainerProvider" : null;
        }

        /// <summary>
        /// This method is used to request a service from the provider that this service provider represents.
        /// </summary>
        /// <param name="serviceType">An object that specifies the type of service object to get.</param>
        /// <returns>returns service</returns>
        public virtual object GetService(Type serviceType)
        {
            if (serviceType == typeof(ILanguageEditorSupport))
            {
                return this;
            }

            if (serviceType == typeof(IPropertyContainer))
            {
                return GetPropertyContainer();
            }
            return null;
        }

        event EventHandler IPropertyContainer.ObjectChanged
        {
            add { }
            remove { }
        }

        IList<string> IPropertyContainer.Properties
        {
            // A copy is returned, so callers cannot change the adapter table.
            get { return new List<string>(m_Properties.Keys); }
        }

        internal Dictionary<string, IPropertyAdapter> EditorSupportBaseProperties
        {
            get { return m_Properties; }
        }

        #region [PROPERTIES]

        protected WizardUtilities Utilities { get; set; }

        public PGConnectorService PgtConService { get; set; }

        #endregion [PROPERTIES]

        public virtual IPropertyAdapter this[string name]
        {
            get
            {
                IPropertyAdapter result = null;
                if (m_Properties == null)
                {
                    return result;
                }
                m_Properties.TryGetValue(name, out result);
                return result;
            }
        }

        public string GetXmlFileName()
        {
            // Unsupported editors lose the connection status node and get the generic unsupported
            // window layout.
            if (WizardUtilities.IsPropertyPageSupportSupported(PropertyPageSupportFacade) &&
                WizardUtilities.IsInstanceDbSupported(PropertyPageSupportFacade))
            {
                return GetXmlFileNameInternal();
            }

            RemoveTreeNodeValidatationManager("Connection_Status");
            return Path.Combine(Path.Combine(".\\Meta\\", "FrameApplicationPropertyEditor"), "Siemens-Welrator-Evvaza-Communications-UnsupportedEditorWindows.xml");
        }

        /// <summary>
        /// Get Xml File name
        /// </summary>
        /// <returns>the window configuration xml file name</returns>
        protected virtual string GetXmlFileNameInternal()
        {
            return string.Empty;
        }

        /// <summary>
        /// reset support for a WIZARD-Connector
        /// </summary>
        /// <param name = "wizardSupport"></param>
        /// <param name = "activateWizardPage"></param>
        public virtual void SetWizardSupport(string wizardSupport, bool activateWizardPage)
        {
            // A null wizard support keeps the previous value, while the activation flag is always
            // replaced.
            if (wizardSupport != null)
            {
                m_WizardSupport = wizardSupport;
            }

            m_ActivateWizardPage = activateWizardPage;
        }

        /// <summary>
        /// determine support for a WIZARD-Connector
        /// </summary>
        /// <param name = "wizardSupport"></param>
        /// <returns>true if activte wizard page</returns>
        public virtual bool GetWizardSupport(out string wizardSupport)
        {
            wizardSupport = string.Empty;

            if (m_WizardSupport != null)
            {
                wizardSupport = m_WizardSupport;
            }

            return m_ActivateWizardPage;
        }

        public virtual void Unregister()
        {
        }

        public virtual void Register()
        {
        }

        /// <summary>
        /// Methode for update porperty page support with device specific support class.
        /// </summary>
        /// <param name="propertyPageSupport">The new instance of IWizardPropertyPageSupport.</param>
        public virtual void UpdatePropertyPageSupport(IWizardPropertyPageSupport propertyPageSupport)
        {
        }

        /// <summary>
        /// Determine what kind of block we are in.
        /// It is necessary to know, from where an input was started.
        /// </summary>
        /// <param name = "workingObject">Representation of the awakened object.</param>
        /// <returns>The <see cref = "BlockKind" />.</returns>
        public BlockKind GetBlockKind(ICoreObject workingObject)
        {
            return (workingObject != null) ? InquireBlockKind(workingObject) : BlockKind.Undefined;
        }

        /// <summary>
        /// Override to handle CurrentlyChooseDatablock.
        /// </summary>
        /// <param name="blockKindToDepend">Determine what kind of block we are in.</param>
        public virtual void SetWizardBlockKindDepends(BlockKind blockKindToDepend)
        {
        }

        /// <summary>
        /// Determines whether the property tab view is to be closed.
        /// </summary>
        /// <returns>true if the tab view is to be closed</returns>
        public bool CloseTabView()
        {
            if (PropertyPageSupportFacade == null)
            {
                return false;
            }

            ICoreAttributes coreAttribute = null;
            // The environment instance DB is used when it is present. Otherwise the multi-instance
            // DB found through the facade is used.
            ICoreObject multiInstance = PropertyPageSupportFacade.EnvironmentInstDb ?? WizardUtilities.GetMultiInstanceDb(PropertyPageSupportFacade);
            string stationSubType = string.Empty;

            ICoreObject deviceObject = PropertyPageSupportFacade.EnvironmentTarget;
            if (deviceObject != null)
                coreAttribute = deviceObject.GetAttributeSet(typeof(ICoreAttributes)) as ICoreAttributes;

            if (coreAttribute != null)
            {
                stationSubType = coreAttribute.Subtype;
            }

            var isHwObject = true;
            var wizardName = this.GetType().ToString();

            if (wizardName == "Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.GET_Support" || wizardName == "Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.PUT_Support")
            {
                // 1200, 1500 and ET200SP do not support Get/Put via Wizard
                if (stationSubType == "S71200.CPU.Unspecific" || stationSubType == "S71500.CPU.Unspecific" || stationSubType == "ET200SP.CPU.Unspecific" || multiInstance == null)
                {
                    isHwObject = false;
                }
            }

            // Without any instance DB the view is never treated as a hardware object. The same
            // holds for the S7-300 and S7-400 subtypes.
            if (multiInstance == null)
            {
                isHwObject = false;
            }
            else if (stationSubType == "S7300.CPU.Unspecific" || stationSubType == "S7400.CPU.Unspecific")
            {
                isHwObject = false;
            }

            if (isHwObject)
            {
                return false;
            }

            // The tab closes only when an instance DB exists but the station or support does not
            // allow the wizard view.
            return multiInstance != null;
        }

        public virtual void HandleOnlineEvent(object sender, OnlineStateChangedEventArgs e)
        {
            m_ConnectorService?.HandleOnlineEvent(sender, e);
        }


        /// <summary>
        /// Call back for the multiuser note box.
        /// </summary>
        /// <param name="control">CommMuNoteBoxUserControl</param>
        internal virtual void MuNoteCallBack(Control control)
        {
            if (m_CommPropertyView == null)
            {
                return;
            }

            // The controller is created on first use. The null check that follows it therefore
            // never stops the method.
            if (CommMuNoteController == null)
            {
                CommMuNoteController = new CommMuNoteController();
            }

            // The same control is not initialized twice.
            if (control == null || CommMuNoteController == null || CommMuNoteController.ActiveControl == control)
            {
                return;
            }

            CommMuNoteController.ActiveControl = control;
            CommMuNoteController.InitMuNote();
        }

        internal void CommOverviewBarCustomLayoutUserControlCallBack(Control control)
        {
            if (m_CommPropertyView == null)
            {
                return;
            }

            // m_ConnectorService must already be set here, or Init throws.
            if (this.GridOverviewController == null)
            {
                m_CommGridOverviewController = new CommGridOverviewController();
                m_CommGridOverviewController.Init(m_ConnectorService.WizardService.WorkingContext,
                                                 m_ConnectorService.WizardService);
            }

            // The view is reassigned on every call, so a recreated CommPropertyView is picked up.
            m_CommGridOverviewController.PropertyView = m_CommPropertyView;

            if (control == null || this.GridOverviewController == null || this.GridOverviewController.ActiveControlBar == control)
            {
                return;
            }

            this.GridOverviewController.ActiveControlBar = control;
            this.GridOverviewController.InitButtonBar();
        }

        internal void CommGridOverviewCustomLayoutUserControlCallBack(Control control)
        {
            if (m_CommPropertyView == null)
            {
                return;
            }

            if (this.GridOverviewController == null)
            {
                m_CommGridOverviewController = new CommGridOverviewController();
                m_CommGridOverviewController.Init(m_ConnectorService.WizardService.WorkingContext,
                                                 m_ConnectorService.WizardService);
            }

            m_CommGridOverviewController.PropertyView = m_CommPropertyView;

            if (control == null)
            {
                return;
            }

            if (this.GridOverviewController.ActiveControl != control)
            {
                this.GridOverviewController.ActiveControl = control;
                this.GridOverviewController.InitDomainGrid();
            }


            // Registration runs on every call, even when the active control did not change.
            m_CommPropertyView.MyViewFrame.ViewFrame.GetService<ISubViewRegistry>().Register(m_CommGridOverviewController);
        }

        private void PropertyView_PVCChildControlRemoved(object sender, ControlEventArgs e)
        {
            if (e.Control is CustomLayoutUserControl && e.Control.AccessibleName == "ConfiguredConnectionsOverview")
            {
                // Nothing is unregistered once the frame is closed, because its services may
                // already be gone.
                if (m_CommPropertyView == null || ((IFrame)m_CommPropertyView.MyViewFrame.ViewFrame).IsClosed)
                {
                    return;
                }

                m_CommPropertyView.MyViewFrame.ViewFrame.GetService<ISubViewRegistry>().Unregister(m_CommGridOverviewController);
                m_CommGridOverviewController.Unload();
            }
        }

        internal ICoreObject GetConnectUdt()
        {
            // Without a CONNECT parameter there is no connection UDT, and null is returned.
            IIdent ident = m_PropertyPageSupportFacade.GetIdent("CONNECT");
            if (ident == null)
                return null;

            ICoreObject delegno = this.DataContainer.LocalTarget;
            ICoreObject connectUDTObject = WizardBlockService.GetUdtCoreObjectFromIdent(ident, delegno, this.ConnectorService.WizardService.BlockService);
            return connectUDTObject;
        }

        private void m_WizardUndoManager_Executed(object sender, UndoEventArgs e)
        {
            if (this.ConnectorService != null)
                this.ConnectorService.LoadData();
        }

        private void AttachInternal(IWorkingContext workingContext)
        {
            this.m_WorkingContext = workingContext;
        }

        /// <summary>
        /// Kind of block determination for Online, library, Project, memorycard, sd card and so forth.
        /// </summary>
        /// <param name="coreObject">The core object.</param>
        /// <returns>The <see cref="BlockKind"/></returns>
        public static BlockKind InquireBlockKind(ICoreObject coreObject)
        {
            // A null coreObject, or one without a scope provider, gives Undefined instead of an
            // exception.
            var scopeProviderReflectionService =
                coreObject?.GetCoreService(typeof(Automation.CommonServices.ClipboardService.IObjectScopeProvider)) as Automation.CommonServices.ClipboardService.IObjectScopeProvider;
            if (scopeProviderReflectionService == null)
            {
                return BlockKind.Undefined;
            }

            // Keys 0..6 must stay contiguous and match the keys of scopeTypeListMap. The loop
            // below indexes both maps by position, so a missing key throws KeyNotFoundException.
            var blockKindMap = new Dictionary<int, BlockKind>
            {
                { 0, BlockKind.OfflineProject },
                { 1, BlockKind.Lifelist },
                { 2, BlockKind.Library },
                { 3, BlockKind.MC },
                { 4, BlockKind.MMC },
                { 5, BlockKind.SD },
                { 6, BlockKind.OnlineProject }
            };

            // Each list is a prefix of scope types that the scope path must start with. The more
            // specific prefixes come before the shorter ones that they extend.
            var scopeTypeListMap = new Dictionary<int, IList<string>>
            {
                {
                    0,
                    new List<string>
                    {
                        "Persistence", 
                        "Project", 
                        "Target"
                    }
                },
                {
                    1,
                    new[] { "Persistence", "LifeList" }
                },
                {
                    2, 
                    new[] { "Persistence", "Library" }
                },
                {
                    3, 
                    new[] { "Persistence", "CardReader", "MemoryCard" }
                },
                {
                    4, 
                    new[] { "Persistence", "CardReader", "MicroMemoryCard" }
                },
                {
                    5, 
                    new[] { "Persistence", "CardReader", "WindowsFileSystem" }
                },
                {
                    6, 
                    new[] { "Persistence" }
                }
            };

            // Order matters: the Project/Target entry is tested before the bare "Persistence"
            // entry. Entry 6 lists only "Persistence", so it matches any persistence path and acts
            // as the fallback for OnlineProject. If it were tested first, every persisted block
            // would be reported as online.
            for (int pos = 0; pos < scopeTypeListMap.Count; pos++)
            {
                if (scopeProviderReflectionService.ScopePath.StartsWithScopeTypes(scopeTypeListMap[pos]))
                {
                    return blockKindMap[pos];
                }
            }

            return BlockKind.Undefined;
        }

        /// <summary>
        /// Implement modification of PropertyAdapterHandlerDecorator in inherited EditorSupportBase class.
        /// In this method new WizardPropertyAdapterHandler can be added.
        /// </summary>
        public virtual void AddWizardPropertyAdapter(IWorkingContext workingContext)
        {
        }

        internal void CommGridOverviewCustomLayoutUserHeadLineName(Control control)
        {
            // Only the overview page control gets its headline tag. All other controls are left
            // unchanged.
            if (control.Name != "Page_OverviewConfiguredConnections")
            {
                return;
            }

            control.Tag = "Overview_Text";
        }
    }
}
