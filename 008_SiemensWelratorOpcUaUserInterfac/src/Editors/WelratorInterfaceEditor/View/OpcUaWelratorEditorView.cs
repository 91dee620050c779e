/*
 * Editor view for Welrator interfaces that looks up services in its view domain logic before
 * falling back to the base view. At initialization it reads the interface type from those
 * services. A companion specification is loaded through the domain logic's ReadServerInterface,
 * while a WelratorInterface gets a root row inserted at the top of an OpcUaSimaticGrid and
 * expanded. The grid factory is created once and cached, and the header panel holds one label that
 * is also handed to a content handler. The view registers itself under a fixed name and, on
 * deregistration, also detaches the local path selection provider built during initialization.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.Clipboard;
using Siemens.Welrator.OpcUa.UserInterface.CommandHandling;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.View;
using Siemens.Welrator.OpcUa.UserInterface.Editors.WelratorInterfaceEditor.BusinessLogic;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.Controller;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Panel = Siemens.Automation.UI.Controls.Panel;
using Label = Siemens.Automation.UI.Controls.Label;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.BusinessLogic;


namespace Siemens.Welrator.OpcUa.UserInterface.Editors.WelratorInterfaceEditor.View
{

    /// <summary>
    /// View for the WelratorInterfaceEditor.
    /// Adaption from <see cref="OpcUaInterfaceEditorView"/> of 18 compacion.
    /// </summary>
    internal class OpcUaWelratorEditorView : CommonServerView
    {
        /// <summary>
        /// Created in InitDomainLogic for either interface type and detached in DeregisterView; the
        /// null-conditional there covers a view deregistered before it was initialized.
        /// </summary>
        private LocalPathSelectionProviderBusinessLogic m_LocalPathSelectionProviderBusinessLogic;

        /// <summary>
        /// Resource string that is added as a label on top of an imported WelratorInterface. If a Interface was created fresh inside the EditorApp (not imported), this label is not displayed.
        /// </summary>
        private const string s_OpcUaServerInterface = "OPC_UA_ServerInterface";

        /// <summary>
        /// Repeats the root-row setup. It adds nothing for interface types other than
        /// WelratorInterface or when any needed service is missing.
        /// </summary>
        public void RebuildGrid()
        {
            // Runs the same checks as the initial grid setup, so a missing grid, collection,
            // control, interface type or configuration object id makes it a no-op.
            InitWelratorInterfaceDomainLogic();
        }        

        /// <summary>
        /// Holds the factory built by CreateGridFactory so later calls reuse it instead of creating
        /// and registering a second one.
        /// </summary>
        private IGridFactory GridFactory { get; set; }

        protected override RowCreator CreateRow(IBrowsable parent)
        {
            // If the domain logic does not implement IServiceProvider, the as-cast hands the row
            // creator null.
            return new OpcUaSimaticRowCreator(parent, ViewDomainLogic as IServiceProvider);
        }

        protected override void RegisterView()
        {
            IViewRegistrationService registrationService = GetService(typeof(IViewRegistrationService)) as IViewRegistrationService;
            // Registration is skipped silently when no registration service is available; the key
            // comes from GetViewName and must match the one used in DeregisterView.
            registrationService?.Register(GetViewName(), this);
        }

        protected override void DeregisterView()
        {
            IViewRegistrationService registrationService = GetService(typeof(IViewRegistrationService)) as IViewRegistrationService;
            registrationService?.Deregister(GetViewName());

            // Runs after deregistration and stays null-safe, because the provider exists only once
            // InitDomainLogic has run.
            m_LocalPathSelectionProviderBusinessLogic?.Detach();
        }

        /// <summary>
        /// Lookup order: the two domain logic interfaces are answered directly with
        /// ViewDomainLogic, then the domain logic's own GetService is asked, and only a null answer
        /// there falls through to the base view. For example, a request for IBrowsable returns
        /// whatever the domain logic provides, and the base is consulted only if that is null.
        /// </summary>
        protected override object GetService(Type serviceType)
        {
            object theAnswer = null;

            if (serviceType == typeof(IViewDomainLogic))
            {
                return ViewDomainLogic;
            }

            if (serviceType == typeof(IWelratorInterfaceEditorDomainLogic))
            {
                // A direct cast: it returns null when ViewDomainLogic is null but throws if the
                // domain logic does not implement this interface.
                return (IWelratorInterfaceEditorDomainLogic)ViewDomainLogic;
            }

            if (ViewDomainLogic != null)
            {
                // Requires the domain logic to implement IServiceProvider; the cast throws
                // otherwise.
                theAnswer = ((IServiceProvider)ViewDomainLogic)?.GetService(serviceType);
            }

            if (theAnswer != null)
            {
                return theAnswer;
            }

            return base.GetService(serviceType);
        }

        protected override string GetCommandTargetDlcId()
        {
            var interfaceType = (ServerInterfaceTypes)GetService(typeof(ServerInterfaceTypes));
            // The unboxing cast needs a ServerInterfaceTypes service to be present, since a null
            // answer would throw. Only CompanionSpecification uses the companion command target;
            // every other interface type uses the Simatic editor target.
            return (interfaceType == ServerInterfaceTypes.CompanionSpecification) ?
                CompanionSpecCommandTarget.DlcId :
                SimaticEditorCommandTarget.DlcId;
        }

        protected override void InitDomainLogic()
        {
            // Section adapted from ServerInterfaceEditorDomainLogicAdapter(ViewDomainLogic), but will only call needed methods.
            var interfaceType = (ServerInterfaceTypes)GetService(typeof(ServerInterfaceTypes));
            // Either service may come back null here; the values are passed to the provider's
            // constructor as they are.
            var serviceFactory = GetService(typeof(IServiceFactory)) as IServiceFactory;
            var configurationObjectId = GetService(typeof(string)) as string;
            // Built before branching on the interface type, so both setups get a local path
            // selection provider that DeregisterView can detach.
            m_LocalPathSelectionProviderBusinessLogic = new LocalPathSelectionProviderBusinessLogic(serviceFactory, this, configurationObjectId);
            // End section

            if (interfaceType == ServerInterfaceTypes.CompanionSpecification)
            {
                // Companion specifications are read through the domain logic, and no grid rows are
                // added on this path.
                InitImportServerInterfaceDomainLogic();
            }
            else
            {
                // Every other interface type goes through the grid setup, which itself adds rows
                // only for WelratorInterface.
                InitWelratorInterfaceDomainLogic();
            }
        }

        private void InitImportServerInterfaceDomainLogic()
        {
            IWelratorInterfaceEditorDomainLogic welratorInterfaceEditorDomainLogic = (IWelratorInterfaceEditorDomainLogic)ViewDomainLogic;
            // Does nothing when ViewDomainLogic is null; a domain logic that does not implement
            // IWelratorInterfaceEditorDomainLogic makes the cast throw.
            welratorInterfaceEditorDomainLogic?.ReadServerInterface();
        }

        private void InitWelratorInterfaceDomainLogic()
        {
            // Each prerequisite is fetched through GetService and checked in turn. The first
            // missing one ends the method before any row is created, leaving the grid unchanged.
            // The IBrowsable service must be an OpcUaSimaticGrid specifically.
            var grid = GetService(typeof(IBrowsable)) as OpcUaSimaticGrid;

            if (grid == null)
            {
                return;
            }

            var coll = GetService(typeof(IBrowsableCollection)) as IBrowsableCollection;

            if (coll == null)
            {
                return;
            }

            var control = GetService(typeof(IGrid)) as IGrid;

            if (control == null)
            {
                return;
            }

            var type = GetService(typeof(ServerInterfaceTypes));

            // Checked as an object before unboxing, since unboxing a null reference would throw.
            if (type == null)
            {
                return;
            }

            var interfaceType = (ServerInterfaceTypes)type;

            // A null or empty configuration object id also stops the setup, and so does a null
            // domain logic.
            var cID = ((IWelratorInterfaceEditorDomainLogic)ViewDomainLogic)?.ConfigurationObjectId;
            if (string.IsNullOrEmpty(cID))
            {
                return;
            }

            SimaticEditorRowFactory rowfactory = new SimaticEditorRowFactory(this);

            // Only an interface built from PLC data gets a root row here. Other interface types
            // leave the grid as it is.
            if (interfaceType == ServerInterfaceTypes.WelratorInterface)
            {
                CommonGridRow first = rowfactory.CreateRootRow();
                grid.Insert(0, first);
                // A null entry goes in at index 1 right after the root row, so before expansion
                // the grid holds the root at 0 and null at 1.
                grid.Insert(1, null);
                // The grid control's body must be an IGridTreeListView; the direct cast throws
                // otherwise.
                IGridTreeListView view = (IGridTreeListView)control.Body;
                view.ExpandRow(first);
            }
        }

        public override void Subscribe(Object domainLogic)
        {
            // Registers ViewDomainLogic with the view's service container under
            // IWelratorInterfaceEditorDomainLogic.
            AddService(typeof(IWelratorInterfaceEditorDomainLogic), ViewDomainLogic);
        }

        protected override IGridFactory CreateGridFactory()
        {
            // Returns the cached factory; only the first call constructs one and registers it as
            // the IGridFactory service.
            if (GridFactory != null)
            {
                return GridFactory;
            }

            OpcUaSimaticEditorGridFactory gridFactory = new OpcUaSimaticEditorGridFactory(WorkingContext, this);
            AddService(typeof(IGridFactory), gridFactory);

            GridFactory = gridFactory;
            return gridFactory;
        }

        protected override IGrid CreateBrowsableGrid()
        {
            // Goes through CreateGridFactory, so the grid is always produced by the single cached
            // factory.
            return CreateGridFactory().CreateBrowsableGrid();
        }

        protected override Panel CreatePanel()
        {
            // Header strip docked to the top with a fixed height of 20, matching the height passed
            // to CreateTableLayout below.
            var panel = new Panel() { Dock = DockStyle.Top, Height = 20 };

            var labelControl = new Label()
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleLeft,
                Font = DefaultTheme.Font.PVCHeadlineLV1,
                Text = ServerEditor.OPC_UA_ServerInterface,
                MultiLanguageText = new Siemens.Automation.Basics.MultiLanguageString(s_OpcUaServerInterface, typeof(Siemens.Welrator.OpcUa.Resources.ServerEditor))
            };
            var layout = CreateTableLayout(labelControl, 20);
            panel.Controls.Add(layout);

            // Kept in the inherited label field and shared with the ViewServerContentHandler
            // registered next, so both refer to the same label control.
            m_Label = labelControl;
            AddService(typeof(IViewContentHandler), new ViewServerContentHandler(this, labelControl));

            return panel;
        }

        protected override string GetViewName()
        {
            // Fixed key used for both registration and deregistration.
            return "OpcUaWelratorEditorView_1";
        }

        protected override IBrowsableGrid CreateGridBusinessLogic()
        {
            // Must be an OpcUaSimaticGrid to agree with GetGridType and with the cast in
            // InitWelratorInterfaceDomainLogic.
            return new OpcUaSimaticGrid(this);
        }

        protected override Type GetGridType()
        {
            return typeof(OpcUaSimaticGrid);
        }
    }
}
