/*
 * Shows a borderless dialog that hosts a connection table grid, where the user picks, creates or
 * deletes a connection, and reports the pick back to whichever of two services the dialog was
 * built with. The constructor takes an untyped service object and tries it first as IPGService,
 * then as IWizardService. Most methods branch on which of those two fields is non-null.
 * Construction loads the grid through a command-processor command, wires its selection and delete
 * events, then builds the window around the grid and an OK/Cancel/New button bar. A selection
 * change enables OK only for connection point types that suit the active service. OK, Cancel or
 * closing the form refresh the caller's page and then dispose the dialog, which unhooks every
 * event it subscribed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.CommonServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.DomainServices.DomainGrid;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.UI.Theming;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.HwConfiguration.Basics.Basics;

namespace Siemens.Welrator.Evvaza.Communications.PGWizard.Controls
{
    /// <summary>
    /// Implements the connector definition view.
    /// </summary>
    public class PGConnectionView : DialogWindow
    {
        #region Fields

        /// <summary>
        /// OK/Cancel.
        /// </summary>
        private AcknowledgeArea m_ButtonBar;

        /// <summary>
        /// Guards Dispose so teardown runs only once. OK, Cancel and FormClosed all lead to
        /// Dispose, and Dispose itself calls Close.
        /// </summary>
        private bool m_Disposed;
        private Theme m_Theme;
        private IWorkingContext m_WorkingContext;
        /// <summary>
        /// Second working context, passed on only to the create-new-connection command and cleared
        /// during Dispose.
        /// </summary>
        private IWorkingContext m_WorkingContextIsView;
        /// <summary>
        /// At most one of these two service fields is set, because the wizard cast is tried only
        /// when the PG cast fails. Both stay null if the object is neither.
        /// </summary>
        private IPGService m_PGService;
        private IWizardService m_WizardService;

        /// <summary>
        /// DomainGridImplementation.
        /// </summary>
        private IDomainGrid m_DomainGrid;
        private IGrid m_BaseGrid;
        private ILocalSelectionProvider m_SelectionProvider;
        /// <summary>
        /// Set only in OnNewButton, from the wizard service, and passed to the create command. It
        /// is null on the PG path.
        /// </summary>
        private IDictionary<string, string> m_SupportedConnectionTyps;
        private MultiLanguageString m_mlsTitle;
        /// <summary>
        /// Connection info captured at construction. Cancel uses it to write the previous
        /// connection ID back for the PG service.
        /// </summary>
        private IConnInfo m_CurrConnInfo;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="workingContext"> IWorkingContext working contextGDE. </param>
        /// <param name="workingContextIsView"> IWorkingContext working context. </param>
        /// <param name="service"> IPGService or IWizardService instance. </param>
        public PGConnectionView(IWorkingContext workingContext, IWorkingContext workingContextIsView, object service, IDictionary<string, string> unsupportedConnectionTyps = null) 
        {
            // The theme is captured once here, and InitDialog reads its colours from it.
            m_Theme = ThemeManager.Instance.GetTheme();
            m_WorkingContext = workingContext;
            m_WorkingContextIsView = workingContextIsView;
            // The PG interface takes precedence: an object implementing both is treated only as a
            // PG service.
            m_PGService = service as IPGService;
            if (m_PGService == null)
            {
                m_WizardService = service as IWizardService;
            }
            m_Disposed = false;
            if (m_PGService != null)
            { 
                // The boolean result of GetConnInfo is ignored, so m_CurrConnInfo holds whatever
                // the out parameter receives.
                m_PGService.ConnInfoUtilites.GetConnInfo(out m_CurrConnInfo);
            }
            else if (m_WizardService != null )
            {
                m_WizardService.GetConnInfo(out m_CurrConnInfo);
            }
            else
            {
                m_CurrConnInfo = null;
            }
            m_SupportedConnectionTyps = null;
            // Order matters here. InitDialog reads m_mlsTitle, so InitStrings must run first.
            // InitDialog also embeds the grid control only if InitDomainGrid has already set
            // m_DomainGrid.
            InitStrings();
            InitDomainGrid(unsupportedConnectionTyps);
            InitDialog();
        }

        #endregion Constructor
        /// <summary>
        /// Returns the facade of whichever service is set, or null when neither service was
        /// supplied.
        /// </summary>
        internal IEvvazaBasicsFacade EvvazaBasicsFacade
        {
            get
            {
                if (m_PGService != null )
                {
                    return m_PGService.EvvazaBasicsFacade;
                }
                else if (m_WizardService != null)
                {
                    return m_WizardService.EvvazaBasicsFacade;
                }

                return null;
            }
        }
        #region Methods

        #region private methods

        /// <summary>
        /// Method to clean-up all resources.
        /// </summary>
        /// <param name="disposing">Boolean indicating that method was called explicitly.</param>
        protected override void Dispose(bool disposing)
        {
            // Later calls return at once, so unsubscribing and releasing the grid and button bar
            // happen a single time.
            if (m_Disposed)
            {
                return;
            }

            try
            {
                // Removing this handler first keeps the Close call at the end from re-entering
                // Dispose through PGConnectionView_FormClosed.
                FormClosed -= PGConnectionView_FormClosed;
                if (m_DomainGrid != null)
                {
                    if (m_SelectionProvider != null)
                    {
                        m_SelectionProvider.SelectionChanged -= new EventHandler(OnSelChanged);
                    }
                    if (m_BaseGrid != null)
                    {
                        m_BaseGrid.Body.DeleteRequested -= new DeleteRequestedEventHandler(Body_DeleteRequested);
                    }
                    // The grid is released only when it also implements IServiceProvider.
                    // DisposeGrid is skipped for a detached working context, but the reference is
                    // still dropped.
                    var domainGridDisposable = m_DomainGrid as IServiceProvider;
                    if (domainGridDisposable != null)
                    {
                        if (!m_WorkingContext.IsDetached)
                        {
                            m_DomainGrid.DisposeGrid();
                        }
                        m_DomainGrid = null;
                    }
                }

                if (m_ButtonBar != null)
                {
                    m_ButtonBar.OnOkClick -= new EventHandler<EventArgs>(OnOkButton);
                    m_ButtonBar.OnCancelClick -= new EventHandler<EventArgs>(OnCancelButton);
                    m_ButtonBar.OnNewClick -= new EventHandler<EventArgs>(OnNewButton);
                    // Same rule as for the grid: a detached working context keeps the bar
                    // undisposed, though its handlers are removed and the field is cleared.
                    if (!m_WorkingContext.IsDetached)
                    {
                        m_ButtonBar.Dispose();
                    }
                    m_ButtonBar = null;
                }
                // The flag is set before Controls.Clear and Close, so any re-entry during those
                // calls returns immediately.
                m_Disposed = true;

                m_WorkingContextIsView = null;

                Controls.Clear();
                Close();
            }
            finally
            {
                // Base disposal runs even if any of the teardown above throws.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Initialize the DomainGrid.
        /// </summary>
        private void InitDomainGrid(IDictionary<string, string> unsupportedConnectionTyps)
        {
            // The command processor is loaded by name from the working context's DLC manager. If
            // it is unavailable, m_DomainGrid stays null and the dialog shows only the button bar.
            ICommandProcessor cmdProcessor = m_WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;

            if (cmdProcessor == null)
            {
                return;
            }

            var command = cmdProcessor.CreateCommand("Evvaza.Application.LoadConnTableForPG");

            IList contextObjs = new ArrayList();

            // The context object is the active service's local target. For the wizard it is
            // reached through EditorSupport.DataContainer.
            object contextObj = null;
            if (m_PGService != null)
            {
                contextObj = m_PGService.LocalTarget;
            }
            if (m_WizardService != null)
            {
                contextObj = m_WizardService.EditorSupport.DataContainer.LocalTarget;
            }

            // The working context, context object and unsupported-type dictionary go into the
            // command only when a context object was found.
            if (m_PGService != null || m_WizardService != null)
            {
                if (contextObj != null)
                {
                    contextObjs.Add(contextObj);
                    command.Arguments.Add("WorkingContext", m_WorkingContext);
                    command.Arguments.Add("ContextObject", contextObj);
                    command.Arguments.Add("ConnTypeDictionary", unsupportedConnectionTyps);
                }

            }
            // When no context object was found, the dialog itself becomes the sole command object,
            // so CommandObjects is never empty.
            if (contextObjs.Count == 0)
            {
                contextObjs.Add(this);
            }

            command.CommandObjects = contextObjs;

            ICommand cmd = cmdProcessor.Execute(command);

            // Only an Ok return code with a non-null return value counts as success. Any other
            // result leaves m_DomainGrid null and skips all grid wiring.
            if (cmd.CommandResult.ReturnCode == CommandReturnCodes.Ok 
                && cmd.CommandResult.ReturnValue != null )
            {
                m_DomainGrid = cmd.CommandResult.ReturnValue as IDomainGrid;

                IList contextObject = new ArrayList();
                // This list is built from contextObj even when contextObjs fell back to the
                // dialog, so it can hold a single null entry.
                contextObject.Add(contextObj);

                m_DomainGrid.SetContextObject(contextObject);

                // The first refresh loads the rows before the scroll command below looks for the
                // current connection's item.
                m_DomainGrid.RefreshData("Siemens.Welrator.HwConfiguration.Application.UserInterface.TableViews.ConnectionTable.Service.ConnectionViewService");

                IConnInfo currentConnInfo;

                // When the PG service reports a current connection, the grid scrolls to that
                // connection's local point in the ConnNameVirtual column and selects it.
                // OnSelChanged is subscribed only afterwards, so this preselection does not pass
                // through it.
                if (m_PGService != null && m_PGService.ConnInfoUtilites.GetConnInfo(out currentConnInfo))
                {
                    var scrollToToieferKurpelCommandDomainGrid = cmdProcessor.CreateCommand("DomainGrid.ScrollToGridItem");
                    scrollToToieferKurpelCommandDomainGrid.CommandTarget = m_DomainGrid as ICommandTarget;
                    scrollToToieferKurpelCommandDomainGrid.Arguments.Add("GridItem", currentConnInfo.LocalConnPoint.CoreObject);
                    scrollToToieferKurpelCommandDomainGrid.Arguments.Add("GridColumn", "ConnNameVirtual");
                    scrollToToieferKurpelCommandDomainGrid.Arguments.Add("SetSelection", "true");
                    cmdProcessor.Execute(scrollToToieferKurpelCommandDomainGrid);
                }

                // Wizard counterpart of the preselection above, with the same item, column and
                // selection arguments.
                if (m_WizardService != null && m_WizardService.GetConnInfo(out currentConnInfo))
                {
                    var scrollToToieferKurpelCommandDomainGrid = cmdProcessor.CreateCommand("DomainGrid.ScrollToGridItem");
                    scrollToToieferKurpelCommandDomainGrid.CommandTarget = m_DomainGrid as ICommandTarget;
                    scrollToToieferKurpelCommandDomainGrid.Arguments.Add("GridItem", currentConnInfo.LocalConnPoint.CoreObject);
                    scrollToToieferKurpelCommandDomainGrid.Arguments.Add("GridColumn", "ConnNameVirtual");
                    scrollToToieferKurpelCommandDomainGrid.Arguments.Add("SetSelection", "true");
                    cmdProcessor.Execute(scrollToToieferKurpelCommandDomainGrid);
                }
                // The selection provider is obtained as a service of the grid and is null when the
                // grid is not an IServiceProvider. GetConnSelectedItem, GetConnIdFromSelectedItem
                // and Body_DeleteRequested all read selections through it.
                m_SelectionProvider = m_DomainGrid as IServiceProvider
                                                   != null
                                          // ReSharper disable once PossibleNullReferenceException
                                          ? (m_DomainGrid as IServiceProvider).GetService(
                                              typeof(ILocalSelectionProvider)) as ILocalSelectionProvider
                                          : null;

                // Subscribed before the null checks below, and only when the grid provides a
                // local selection provider.
                if (m_SelectionProvider != null)
                {
                    // OnSelChanged keeps the OK button's enabled state in step with the grid
                    // selection.
                    m_SelectionProvider.SelectionChanged += new EventHandler(OnSelChanged);
                }

                // Without a grid, neither the delete hook nor the second refresh is attached.
                if (m_DomainGrid == null)
                {
                    return;
                }
                // The underlying IGrid is fetched the same way; its body raises the delete
                // requests handled below.
                m_BaseGrid = m_DomainGrid as IServiceProvider != null
                                 // ReSharper disable once PossibleNullReferenceException
                                 ? (m_DomainGrid as IServiceProvider).GetService(typeof(IGrid)) as IGrid
                                 : null;
                if (m_BaseGrid == null)
                {
                    return;
                }
                // Delete requests from the grid body are routed to Body_DeleteRequested, which
                // issues a Common.Delete command.
                m_BaseGrid.Body.DeleteRequested += new DeleteRequestedEventHandler(Body_DeleteRequested);

                // A second refresh after the handlers are attached.
                m_DomainGrid.RefreshData("Siemens.Welrator.HwConfiguration.Application.UserInterface.TableViews.ConnectionTable.Service.ConnectionViewService");
            }
        }
        void Body_DeleteRequested(object sender, SelectEventArgs e)
        {
            // An empty or missing selection does nothing. Otherwise each CoreObjectSelection is
            // collected and any other item is skipped.
            ICollection resultList = m_SelectionProvider?.GetSelectedComponents();
            if (resultList == null || resultList.Count < 1)
            {
                return;
            }

            var itr = resultList.GetEnumerator();
            IList deleteList = new ArrayList();

            itr.Reset();
            ICoreObject parentObject = null;
            for (; itr.MoveNext(); )
            {
                var index = itr.Current as CoreObjectSelection;
                if (index == null)
                {
                    continue;
                }

                deleteList.Add(index.SelectedObject);
                // The first non-null SelectionParent becomes the delete context. Example: selected
                // points a and b under parent P give deleteList [a, b] with ContextObject P.
                parentObject = parentObject ?? index.SelectionParent;
            }

            var cmdProcessor = m_WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;
            if (cmdProcessor == null)
            {
                return;
            }

            var deleteCommand = cmdProcessor.CreateCommand("Common.Delete");

            deleteCommand.Arguments.Add("WorkingContext", m_WorkingContext);
            deleteCommand.Arguments.Add("ContextObject", parentObject);
            deleteCommand.CommandObjects = deleteList;

            // The result of the delete is not inspected, and the grid is not refreshed here.
            cmdProcessor.Execute(deleteCommand);
        }
        /// <summary>
        /// Return actual selected connection Info.
        /// </summary>
        private IConnInfo GetConnSelectedItem()
        {
            // Stays null unless exactly one item is selected and the wizard service resolves it to
            // connection info.
            IConnInfo selectedConnInfo = null;

            var resultList = m_SelectionProvider?.GetSelectedComponents();

            if (resultList == null || resultList.Count != 1)
            {
                return null;
            }

            var itr = resultList.GetEnumerator();
            itr.Reset();
            itr.MoveNext();
            var coreObject = itr.Current as CoreObjectSelection;


            // Resolves the selected core object to its configuration object. The connection info
            // lookup below runs only on the wizard path, so the PG path always returns null.
            IConfigBase cfgObject = EvvazaBasicsFacade.GetConfigObject(coreObject.SelectedObject);


            if (cfgObject!= null && m_WizardService != null)
            {
                selectedConnInfo = m_WizardService.Utilities.ConnectionService.GetConnInfoForConnPoint(cfgObject);
            }

            return selectedConnInfo;
        }
        /// <summary>
        /// Return actual selected connection ID as Long.
        /// </summary>
        private Int64 GetConnIdFromSelectedItem()
        {
            // Returns 0 when nothing or more than one item is selected, and when the attribute is
            // empty.
            Int64 connId = 0;

            var resultList = m_SelectionProvider?.GetSelectedComponents();

            if (resultList == null || resultList.Count != 1)
            {
                return connId;
            }

            var itr = resultList.GetEnumerator();
            itr.Reset();
            itr.MoveNext();
            var coreObject = itr.Current as CoreObjectSelection;


            IConfigBase cfgObject = EvvazaBasicsFacade.GetConfigObject(coreObject.SelectedObject);

            // Reads the ConnIdVirtual attribute as a string, defaulting to empty.
            var connIdStr = (cfgObject as IConfigObject).AttributeAccess.GetAnyAttribute<String>("ConnIdVirtual", new AttributeAccessCode(), String.Empty);

            // A selected object without a "ConnIdVirtual" value leaves the result at 0.
            if (!String.IsNullOrEmpty(connIdStr))
            {
                // Parses the string as a decimal number, so "5" gives 5. A non-numeric value makes
                // Convert.ToInt64 throw a FormatException.
                connId = Convert.ToInt64(connIdStr);
            }

            return connId;
        }

        /// <summary>
        /// Initializes the dialog window.
        /// </summary>
        private void InitDialog()
        {
            // The client area is 600 by 350. The outer Size set below is 600 by 374, 24 taller.
            const int dlgWidth = 600;      // Width of dialog
            const int dlgHeight = 350;      // Height of dialog

            // Layout is suspended while the controls are created and added, and resumed at the
            // end.
            this.SuspendLayout();

            // Panel hosting the connection grid
            var dialogPanel = new Siemens.Automation.UI.Controls.Panel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(12, 24, 12, 12)
            };

            m_ButtonBar = null;

            // The icon service comes from the PG service when present, otherwise from the wizard
            // service. This requires one of the two services to be set.
            m_ButtonBar = m_PGService != null ? new AcknowledgeArea(m_PGService.IconService) : new AcknowledgeArea(m_WizardService.IconService);

            m_ButtonBar.Dock = DockStyle.Bottom;
            m_ButtonBar.BackColor = ThemeManager.Instance.GetTheme().Color.DialogDark;

            // These handlers are removed again in Dispose.
            m_ButtonBar.OnOkClick += OnOkButton;
            m_ButtonBar.OnCancelClick += OnCancelButton;
            m_ButtonBar.OnNewClick += OnNewButton;

            //set general property of dialog box and common controls
            AccessibleDescription = "CreateConnectionDialog.AccessibleDescription";
            AccessibleName = "CreateConnectionDialog.AccessibleNamePG";
            SizeGripStyle = SizeGripStyle.Hide;

            ClientSize = new Size(dlgWidth, dlgHeight);
            Size = new Size(dlgWidth, dlgHeight + 24);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConnectionView";
            Font = Theme.Font.Default;
            ForeColor = m_Theme.Color.PortalContent;
            BackColor = m_Theme.Color.Dialog;
            Text = m_mlsTitle.ToString();

            // This handler is detached at the start of Dispose.
            FormClosed += PGConnectionView_FormClosed;

            // Dialog window basic settings
            FormBorderStyle = FormBorderStyle.None;
            // The dialog is borderless, hidden from the taskbar and centred on its parent.
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            // add controls
            Controls.Add(dialogPanel);
            // dialog property buttonOk, Cancel etc.
            Controls.Add(m_ButtonBar);
            // The grid's control fills the panel inside its padding of 24 at the top and 12 on the
            // other sides. The fill panel is added before the bottom bar. WinForms docks the
            // later-added control first, so the bar takes the bottom strip and the panel fills the
            // rest.
            if (m_DomainGrid != null)
            {
                Control domainBaseControl = m_DomainGrid.GetBaseControl();
                domainBaseControl.Dock = DockStyle.Fill;
                dialogPanel.Controls.Add(domainBaseControl);
            }
            this.ResumeLayout();

        }
        /// <summary>
        /// Callback method for OnNewClick event of AcknowledgeArea.
        /// </summary>
        /// <param name="sender">Sender of click action.</param>
        /// <param name="e">Event arguments.</param>
        private void OnNewButton(object sender, EventArgs e)
        {
            // Starts the create-new-connection command for the current local target. It does
            // nothing if the command processor is unavailable.
            ICommandProcessor cmdProcessor = m_WorkingContext.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") as ICommandProcessor;

            if (cmdProcessor == null)
            {
                return;
            }

            ICommand command = cmdProcessor.CreateCommand("Evvaza.Application.CreateNewConnectionFromPG");

            // The owner is the active service's local target and serves as both the command object
            // and the ContextObject argument.
            ICoreObject owner = null;
            if (m_PGService != null)
            {
                owner = m_PGService.LocalTarget;
            }
            if (m_WizardService != null)
            {
                owner = m_WizardService.EditorSupport.DataContainer.LocalTarget;
            }

            command.CommandObjects = new ArrayList();

            command.CommandObjects.Add(owner);
            command.Arguments["ContextObject"] = owner;

            // The project is found by navigating from the owner and is passed as its configuration
            // object.
            if (m_PGService != null)
            {
                command.Arguments["Project"] = EvvazaBasicsFacade.GetConfigObject(m_PGService.Navigation.GetProject(owner));
            }
            if (m_WizardService != null)
            {
                command.Arguments["Project"] = EvvazaBasicsFacade.GetConfigObject(m_WizardService.Navigation.GetProject(owner));
            }

            command.Arguments["DomainGrid"] = m_DomainGrid;
            command.Arguments["EvvazaFacade"] = EvvazaBasicsFacade;
            // Only the wizard path enables the connection type combo box and passes its supported
            // types. The PG path passes null.
            if (m_WizardService != null)
            {
                command.Arguments["EnableConnTypeComboBox"] = true;

                m_SupportedConnectionTyps = m_WizardService.GetSupportedConnTypes();
            }
            else
            {
                m_SupportedConnectionTyps = null;
            }

            command.Arguments["SupportedConnectionTypes"] = m_SupportedConnectionTyps;
            // The command receives the view working context, not the one used for loading and
            // deleting.
            command.Arguments["WorkingContext"] = m_WorkingContextIsView;

            command.Arguments["RequiresInputValidation"] = false;

            cmdProcessor.Execute(command);

            // The grid is reloaded after the command, so the table reflects whatever connection it
            // created.
            this.m_DomainGrid.RefreshData("Siemens.Welrator.HwConfiguration.Application.UserInterface.TableViews.ConnectionTable.Service.ConnectionViewService");
        }

        /// <summary>
        /// Callback for Ok Button.
        /// </summary>
        private void OnOkButton(object sender, EventArgs e)
        {
            //  At this time, we only have to set the field param_ID in database              
            // save selection ID
            if (m_PGService != null)
            {
                // The selected ID is cast to UInt16 before formatting, which keeps only the low 16
                // bits: 70000 becomes 4464. With no selection or several selected, the ID is 0.
                m_PGService.SetParam_ID(WizardStringUtilities.NumberToIecplHexString((UInt16)GetConnIdFromSelectedItem()));
            }
            if (m_WizardService != null && m_WizardService.BlockService != null)
            {
                // The wizard's connection point is set only when exactly one selected item
                // resolves to connection info.
                IConnInfo selConnInfo = GetConnSelectedItem();

                if (selConnInfo != null)
                {
                    m_WizardService.BlockService.SetMiniConnTableConnectionPoint(selConnInfo);
                }
            }
            // The page is refreshed before disposal, while the service fields are still available.
            RefreshPage();

            // The current m_Disposed value is the disposing argument, which is false on the first
            // call.
            Dispose(m_Disposed);
        }

        /// <summary>
        /// Callback for Cancel Button.
        /// </summary>
        private void OnCancelButton(object sender, EventArgs e)
        {
            // store ConnID when cancel button is pressed
            if (m_CurrConnInfo != null 
                && m_CurrConnInfo.LocalConnPoint != null)
            {
                // Writes the ID captured at construction back for the PG service. The wizard path
                // only gets the page refresh.
                var connIdStr =( m_CurrConnInfo.LocalConnPoint as IConfigObject).AttributeAccess.GetAnyAttribute<String>("ConnIdVirtual", new AttributeAccessCode(), String.Empty);
                if (!String.IsNullOrEmpty(connIdStr))
                {
                    // Same decimal parse as in GetConnIdFromSelectedItem, including the 16-bit
                    // cast below.
                    Int64 connId = Convert.ToInt64(connIdStr);

                    if (m_PGService != null)
                    {
                        m_PGService.SetParam_ID(WizardStringUtilities.NumberToIecplHexString((UInt16)connId));
                    }
                }

                // The refresh and the clearing of m_CurrConnInfo happen only when a current
                // connection with a local point existed.
                RefreshPage();
                m_CurrConnInfo = null;
            }

            Dispose(m_Disposed);
        }

        /// <summary>
        /// DomainGridImplementation - Selection Change.
        /// </summary>
        private void OnSelChanged(object sender, EventArgs e)
        {
            // After Dispose the button bar is null, so late selection events are ignored.
            if (m_ButtonBar == null)
            {
                return;
            }
            // This handler is only subscribed when the provider is non-null, so the provider is
            // not checked again here.
            var resultList = m_SelectionProvider.GetSelectedComponents();

            // OK is disabled unless exactly one item is selected.
            if (resultList == null || resultList.Count != 1)
            {
                m_ButtonBar.OkButton.Enabled = false;
                return;
            }

            var itr = resultList.GetEnumerator();
            itr.Reset();
            itr.MoveNext();
            var coreObject = itr.Current as CoreObjectSelection;

            IConfigBase cfgObject = EvvazaBasicsFacade.GetConfigObject(coreObject.SelectedObject);

            if (cfgObject != null)
            {
                var attributeAccessCode = new AttributeAccessCode();
                // The configuration object's type name decides which selections the active service
                // accepts.
                var typeString = (cfgObject as IConfigObject).AttributeAccess.GetAnyAttribute<String>("ConfigObjectTypeName", attributeAccessCode, String.Empty);
                if (m_PGService != null)
                {
                    // The PG service accepts only S7ConnectionPoint. The wizard accepts any
                    // non-empty type except S7ConnectionPoint and PtpConnectionPoint. So an
                    // S7ConnectionPoint enables OK for PG and disables it for the wizard.
                    m_ButtonBar.OkButton.Enabled = typeString.Length != 0 && typeString == "S7ConnectionPoint" ? true : false;
                }
                else if (m_WizardService != null)
                {
                    m_ButtonBar.OkButton.Enabled = typeString.Length != 0 && typeString != "S7ConnectionPoint" && typeString != "PtpConnectionPoint" ? true : false;
                }
            }
            else
            {
                // A selection that resolves to no configuration object disables OK.
                m_ButtonBar.OkButton.Enabled = false;
            }
        }
        /// <summary>
        /// Closing the form disposes the dialog. Dispose removes this handler before calling Close,
        /// so it runs once.
        /// </summary>
        void PGConnectionView_FormClosed(object sender, FormClosedEventArgs e)
        {
            Dispose(m_Disposed);
        }

        private void InitStrings()
        {
            // The title comes from the Communications resources and is read by InitDialog for the
            // window text.
            m_mlsTitle = new MultiLanguageString("PGConnectionView_Title", typeof(Resources.Communications));
        }

        #endregion private methods

        #region Helper methods
        /// <summary>
        /// Dispatches to the refresh for whichever service is set. Since at most one is set, only
        /// one branch runs.
        /// </summary>
        private void RefreshPage()
        {
            if (m_PGService != null)
            {
                RefreshPagePG();
            }           

            if (m_WizardService != null)
            {
                RefreshPageWizard();
            }
        }

        private void RefreshPageWizard()
        {
            if (m_WizardService == null)
            {
                return;
            }

            // The connection type sections are reset first, then the protocol type is determined
            // from the block configuration, and the sections are set for that type.
            m_WizardService.AdapterUtilities.SetConnectionTypeSections();
            WizardConnectionType ctype = m_WizardService.BlockService.DetermineProtocolTypeForConfiguration();
            m_WizardService.AdapterUtilities.SetSections(ctype);
        }

        /// <summary>
        /// Raises a CollectionChanged refresh on each endpoint, interface, subnet, address and
        /// connection adapter of the PG service, local and partner alike, so bound displays pick up
        /// the changed parameter.
        /// </summary>
        private void RefreshPagePG()
        {
            // refresh local data
            m_PGService.Adapter_EndPointNameLocal.Refresh(PropertyChangedReason.CollectionChanged, true, null);
            m_PGService.Adapter_EndPointNamePartner.Refresh(PropertyChangedReason.CollectionChanged, true, null);
            m_PGService.Adapter_EndPointImageLocal.Refresh(PropertyChangedReason.CollectionChanged, true, null);
            m_PGService.Adapter_EndPointImagePartner.Refresh(PropertyChangedReason.CollectionChanged, true, null);
            m_PGService.Adapter_InterfaceListLocal.Refresh(PropertyChangedReason.CollectionChanged, true, null);
            m_PGService.Adapter_InterfaceListPartner.Refresh(PropertyChangedReason.CollectionChanged, true, null);
            m_PGService.Adapter_ConnSubnetLocal.Refresh(PropertyChangedReason.CollectionChanged, true, null);
            m_PGService.Adapter_ConnSubnetPartner.Refresh(PropertyChangedReason.CollectionChanged, true, null);
            m_PGService.Adapter_ConnSubnetImageLocal.Refresh(PropertyChangedReason.CollectionChanged, true, null);
            m_PGService.Adapter_ConnSubnetImagePartner.Refresh(PropertyChangedReason.CollectionChanged, true, null);
            m_PGService.Adapter_ConnSubnetNameLocal.Refresh(PropertyChangedReason.CollectionChanged, true, null);
            m_PGService.Adapter_ConnSubnetNamePartner.Refresh(PropertyChangedReason.CollectionChanged, true, null);
            m_PGService.Adapter_ConnAddressLocal.Refresh(PropertyChangedReason.CollectionChanged, true, null);
            m_PGService.Adapter_ConnAddressPartner.Refresh(PropertyChangedReason.CollectionChanged, true, null);
            m_PGService.Adapter_ConnLineImage.Refresh(PropertyChangedReason.CollectionChanged, true, null);
            m_PGService.Adapter_ConnectionNameLocal.Refresh(PropertyChangedReason.CollectionChanged, true, null);
            m_PGService.Adapter_ConnectionIdLocal.Refresh(PropertyChangedReason.CollectionChanged, true, null);
            m_PGService.Adapter_ConnectionActiveConnection.Refresh(PropertyChangedReason.CollectionChanged, true, null);
            m_PGService.Adapter_ConnectionOneWay.Refresh(PropertyChangedReason.CollectionChanged, true, null);
        }

        #endregion

        #endregion Methods
    }
}
