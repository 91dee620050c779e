/*
 * Hosts the General property page of the OpcUa property view. CreateViewControl builds the
 * PropertyView once and fills it through PropertyPageFactory, with server tabs or client tabs
 * depending on the selected object's subtype. PostAttach loads the OpcUa service, and
 * ServerSupportsSubTypes reads that service, so PostAttach has to run before the view control is
 * created. A selection change merges the selected grid row's property container with the project
 * container, then fires content updates for the General, OPC UA attributes and Namespaces tree
 * nodes. Subscribing to the service gives a server configuration data handler, and each of its
 * notifications rebuilds the namespace grid. PreDetach ends the subscription.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Schema;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.Basics.Diagnostics;
using Siemens.Automation.Basics.FormattedText.Model;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.ControlCommandRouting;
using Siemens.Automation.FrameApplication.PropertyEditor;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.OnlineHelp;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Command;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Welrator.Evvaza.Basics;
using Siemens.Welrator.Evvaza.Basics.Swe;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.BusinessLogic.PropertyAdapters;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.GeneralTab.Controller;
using Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View;
using Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.BusinessLogic;
using static Siemens.Welrator.OpcUa.BusinessLogic.ServerInterfaceListTypes;
using Siemens.Welrator.OpcUa.Base.Types;
using static Siemens.Welrator.OpcUa.Base.Types.UaNamespaces;
using Control = System.Windows.Forms.Control;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.GeneralTab.View
{
    /// <summary>
    /// This class implements a simple 'General' PropertyPage tab
    /// for the OpcUa PropertyPage.
    /// </summary>
    internal class GeneralTabViewDlc : AbstractViewDlc<Automation.UI.Controls.UserControl>, IPropertyPageTab, IServiceProvider, ISubscriber
    {
        // These members are used for the currently active selected component.
        // The UserControl m_UserControl hosting the PropertyView is created once in CreateViewControl.
        private Automation.UI.Controls.UserControl m_UserControl;

        // The property container holding the current setting from the project.
        // This not yet the property container holding the information of the currently active selected tag.
        private IPropertyContainer m_PropertyContainer;

        // The PropertyView created in the view initialization.
        private PropertyView m_PropertyView;

        /// <summary>
        /// Id of the selected server object. InitPropertyView sets it only for the server subtypes.
        /// The subscription, the namespace filter and the subtype feature check are all keyed by
        /// it.
        /// </summary>
        private string m_StrCoreObjectId = string.Empty;

        /// <summary>
        /// Set in PostAttach and cleared in PreDetach. ServerConfigurationHandler and
        /// ServerSupportsSubTypes reach the business logic through it.
        /// </summary>
        private IOpcUaService m_OpcUaService;

        /// <summary>
        /// Holds whatever Subscribe returned. PreDetach uses it to tell whether there is a
        /// subscription to end.
        /// </summary>
        private IDataHandler m_DataHandler;

        /// <summary>
        /// Gets the command mediator.
        /// </summary>
        /// <value>
        /// The command mediator.
        /// </value>
        private ControlCommandMediator CommandMediator { get; set; }

        /// <summary>
        /// Gets or sets the LocalSelectionProvider service.
        /// </summary>
        /// <value>
        /// The service.
        /// </value>
        private ILocalSelectionProvider LocalSelectionProvider { get; set; }

        /// <summary>
        /// Replaced each time the namespaces delegate runs, so it always refers to the most
        /// recently built grid.
        /// </summary>
        private NamespacesGrid m_NamespaceGrid;

        /// <summary>
        /// Every tooltip item registered by the Add…ToolTip methods goes to this provider. It also
        /// resolves the cascaded help tips.
        /// </summary>
        private TipInfoProvider m_TipInfoProvider = new TipInfoProvider();

        /// <summary>
        /// InitPropertyView and RefreshTreeNode compare ViewFrame.Id with this id to tell
        /// PropertyPageFactory whether the page runs inside the global properties dialog.
        /// </summary>
        private const string m_DialoagViewFrameId = "Global_Properties_Dialog";

        /// <summary>
        /// Subtype of the primary selection, read in InitPropertyView. It picks the server or
        /// client layout and chooses which interface list the namespace grid reads.
        /// </summary>
        private string m_SubType;

        /// <summary>
        /// Set from the reference-project check. Factories built after SetReadOnlyStatus receive
        /// the current value.
        /// </summary>
        private bool m_IsReadOnly;

        private bool m_SupportsSubTypes;

        /// <summary>
        /// Overwritten by each Add…ToolTip call. The request handlers write their texts into
        /// whichever item it holds at that moment.
        /// </summary>
        private ToolTipInfo m_ToolTipInfoItem;

        private IServerConfigurationDataHandler ServerConfigurationHandler
        {
            get
            {
                // Subscribes lazily. A handler already of the right type is returned as is;
                // otherwise the first access subscribes with m_StrCoreObjectId.
                IServerConfigurationDataHandler handler = m_DataHandler as IServerConfigurationDataHandler;
                if (handler == null)
                {
                    // The result is stored in m_DataHandler so PreDetach can unsubscribe later. If
                    // the service is missing, the property yields null and every caller's
                    // null-conditional chain stops.
                    handler = (m_DataHandler = m_OpcUaService?.Subscribe(this, m_StrCoreObjectId)) as IServerConfigurationDataHandler;
                }
                return handler;
            }
        }

        #region IViewDlc members

        /// <summary>
        /// Create a main control of the view to be added to the view container.
        /// </summary>
        /// <returns>The main view UI control.</returns>
        protected override Automation.UI.Controls.UserControl CreateViewControl()
        {
            // The control is built only once. Later calls return the same instance without
            // rebuilding the view.
            if (m_UserControl == null)
            {
                m_UserControl = new Automation.UI.Controls.UserControl();

                // This has to come before CreatePropertyView, which initializes the view with
                // m_PropertyContainer.
                CreatePropertyContainer();

                // Create the PropertyView control and add to the Control hierarchy.
                m_PropertyView = CreatePropertyView();

                // Runs before SetReadOnlyStatus and ServerSupportsSubTypes. Its factory therefore
                // receives m_IsReadOnly and m_SupportsSubTypes as they stand at this point.
                InitPropertyView();

                SetReadOnlyStatus();

                // Looks the object up by m_StrCoreObjectId, which InitPropertyView has just set
                // for server subtypes.
                ServerSupportsSubTypes();

                m_UserControl.Controls.Add(m_PropertyView);
            }

            return m_UserControl;
        }
        #endregion

        private void CreatePropertyContainer()
        {
            IViewDataProvider viewDataProvider = ViewDomainLogic as IViewDataProvider;
            // Null when the view domain logic does not provide view data. The view is then
            // initialized without a project container.
            m_PropertyContainer = (viewDataProvider != null) ? viewDataProvider.GetPropertyAdapters() : null;
        }

        /// <summary>
        /// Loads the OpcUa service after the view was attached.
        /// </summary>
        public override void PostAttach()
        {
            // Loads the service DLC by its name and asks it for IOpcUaService. If the load fails,
            // m_OpcUaService stays null.
            IServiceProvider serviceProvider = WorkingContext.DlcManager.Load("Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider;
            m_OpcUaService = serviceProvider?.GetService(typeof(IOpcUaService)) as IOpcUaService;

            base.PostAttach();
        }

        /// <summary>
        /// Prepare viewDlc for Detach
        /// </summary>
        public override void PreDetach()
        {
            if (m_DataHandler != null)
            {
                // Unsubscribes with the core object id the handler reports about itself, not with
                // m_StrCoreObjectId.
                m_OpcUaService.Unsubscribe(this, ((IServerConfigurationDataHandler)m_DataHandler).GetConfigurationCoreObjectId());
                m_DataHandler = null;
            }

            m_OpcUaService = null;

            base.PreDetach();
        }

        /// <summary>
        /// Update the 'General' PropertyPage
        /// </summary>
        /// <param name="selectionProvider">Selection provider</param>
        /// <param name="workingContext">Working context</param>
        void IPropertyPageTab.UpdatePropertyPage(ISelectionProvider selectionProvider, IWorkingContext workingContext)
        {
            // If the 'General' PropertyPage is shown, the ViewDLC has as ViewDomainLogic an instance of class GeneralTabViewControllerDlc.
            GeneralTabViewControllerDlc viewLogic = ViewDomainLogic as GeneralTabViewControllerDlc;

            if (viewLogic == null)
            {
                // The page works only with GeneralTabViewControllerDlc as its logic; any other
                // logic throws here.
                throw new ArgumentNullException("logic");
            }

            // update the view domain logic with the current selection
            viewLogic.SetSelectionProvider(selectionProvider);
            // Null unless the provider is also a local selection provider. InitPropertyView and
            // IsNodeSelected call it without a null check, so it should be set before the view
            // control is created.
            LocalSelectionProvider = selectionProvider as ILocalSelectionProvider;
        }

        /// <summary>
        /// Create a <see cref="PropertyView"/> with all needed controls.
        /// </summary>
        /// <returns>The created <see cref="PropertyView"/>.</returns>
        private PropertyView CreatePropertyView()
        {
            // The view is built around m_PropertyContainer as it stands now.
            // UpdatePropertyContainer swaps in a merged container later.
            PropertyView propertyView = new PropertyView();

            // In the beginning of the dynamic UI: Allow runtime databinding for none-stretchable editor controls.
            // This allows us to bind tags adapters to the CheckBoxes (used for boolean tags).
            propertyView.AllowTreeViewRunTimeDatabinding = true;
            propertyView.InitializePropertyContainer(m_PropertyContainer);
            propertyView.AccessibleName = "acPropertyPageViewControl";
            propertyView.Dock = DockStyle.Fill;
            propertyView.ShowTree = true;

            return propertyView;
        }

        #region Add editor controls

        /// <summary>
        /// Gets the <see cref="MultiLanguageString"/> for the specified resource id.
        /// </summary>
        /// <param name="resId">The resource id.</param>
        /// <returns>The string resource for the specified resource id. A single whitespace is returned if the resource id was not found.</returns>
        private MultiLanguageString GetMultiLanguageString(string resId)
        {
            // Looks the resource id up among the resources associated with PropertyPage.
            MultiLanguageString multiLanguageString = new MultiLanguageString(resId, typeof(PropertyPage));

            if (!multiLanguageString.IsValid)
            {
                // An unknown id falls back to a single space instead of an invalid string.
                multiLanguageString = new MultiLanguageString(" ");
            }

            return multiLanguageString;
        }

        /// <summary>
        /// Takes the text after the last underscore, or after the last dot when there is no
        /// underscore. The underscore is checked first, so "a_b.c" gives "b.c", "x.y" gives "y",
        /// and "Port" stays "Port". Null or empty gives an empty string.
        /// </summary>
        private string GetBaseName(string tagName)
        {
            if (string.IsNullOrEmpty(tagName))
            {
                return string.Empty;
            }

            if (tagName.LastIndexOf('_') >= 0)
            {
                return tagName.Substring(tagName.LastIndexOf('_') + 1);
            }

            if (tagName.LastIndexOf('.') != -1)
            {
                return tagName.Substring(tagName.LastIndexOf('.') + 1);
            }

            return tagName;
        }

        private void AddClientInterfaceToolTip(Control control)
        {
            // A new item is connected to the control and registered for every call. Only the
            // newest one stays in m_ToolTipInfoItem.
            m_ToolTipInfoItem = new ToolTipInfo();
            m_ToolTipInfoItem.AutoConnect(control);
            m_ToolTipInfoItem.ToolTipInfoRequest += OnClientToolTipRequest;

            m_TipInfoProvider.Register(m_ToolTipInfoItem);
        }

        private void AddServerInterfaceToolTip(Control control)
        {
            // Same as the client variant, except that requests are answered with the
            // server-interface resource keys.
            m_ToolTipInfoItem = new ToolTipInfo();
            m_ToolTipInfoItem.AutoConnect(control);
            m_ToolTipInfoItem.ToolTipInfoRequest += OnServerToolTipRequest;

            m_TipInfoProvider.Register(m_ToolTipInfoItem);
        }

        /// <summary>
        /// Add export event to a button
        /// </summary>
        /// <param name="control">Button control instance</param>
        private void AddExportEvent(Control control)
        {
            // Every control passed in gets the server tooltip; only buttons also get the click
            // handler.
            AddServerInterfaceToolTip(control);

            if (!(control is Automation.UI.Controls.Button button))
            {
                return;
            }

            button.Click += ExportServerInterface;
        }

        /// <summary>
        /// Execute export command
        /// </summary>
        /// <param name="sender">Button control instance as sender</param>
        /// <param name="eventArgs">Event arguments</param>
        private void ExportServerInterface(object sender, EventArgs eventArgs)
        {
            // Loads the command processor and runs the export command on the current primary
            // selection. That selection may be null, which puts a null entry in the command
            // objects.
            var service = ViewDomainLogic.GetService<IWorkingContext>();
            if(service.DlcManager.Load("Siemens.Automation.CommonServices.CommandProcessor") is ICommandProcessor dlc)
            {
                ICommand command = dlc.CreateCommand("Siemens.Welrator.OpcUa.UserInterface.CommandHandling.ExportServerInterfaceFile");
                ICoreObject coreObject = ViewDomainLogic.GetService<ISelectionProvider>()?.PrimarySelection as ICoreObject;
                command.CommandObjects = new List<object>() { coreObject };
                dlc.Execute(command);
            }
        }

        private void UpdateNamespaceGrid()
        {
            // Does nothing until CreateNamespacesGrid has built the grid, or once the grid's
            // control is disposed.
            if (m_NamespaceGrid?.BaseControl is Control control && !control.IsDisposed)
            {
                List<INamespaceObject> objects = new List<INamespaceObject>();

                // Only the "OpcUa.WelratorInterface" subtype reads the SimaticNodeList list. Every
                // other subtype, including null, reads Interface.
                Types type = m_SubType == "OpcUa.WelratorInterface" ? Types.SimaticNodeList : Types.Interface;
                // Follows the server configuration down to the first interface list of the chosen
                // type, then its first list node, then that node's node set. Any null on the way
                // leaves nodeSet null.
                IInterfaceListHandler iListHandler = ServerConfigurationHandler
                    ?.GetServerInterfaceListsHandler()?.GetServerInterfaceNodeLists(type)
                    ?.FirstOrDefault();
                var listNode = iListHandler?.GetListNodes()?.FirstOrDefault() as UaDataNode;
                UaNodeSet nodeSet = (listNode)?.UaNodeSet as UaNodeSet;

                if (nodeSet != null)
                {
                    // Each namespace that is kept for this core object becomes one row. The row is
                    // cross-checked against the global namespace table by its global index.
                    foreach (UaLocalNamespace entry in nodeSet.GetFilteredNamespaces(m_StrCoreObjectId))
                    {
                        UaNamespaceUsage globalEntry = nodeSet.GlobalNamespaces.FindGlobalNamespace(entry.GlobalIndex);
                        // No global entry means no available version. An empty required version is
                        // shown as "-", which IsAvailableVersionCompatible treats as always
                        // compatible.
                        string availableVersion = globalEntry == null ? string.Empty : globalEntry.VersionInformation;
                        string requiredVersion = string.IsNullOrEmpty(entry.RequiredVersionInformation) ? "-" : entry.RequiredVersionInformation;
                        // A namespace counts as not defined when it has no global entry or its
                        // global entry has no defining node set.
                        bool isNotDefined = globalEntry == null || globalEntry.DefiningNodeSet == null;
                        objects.Add(new NamespaceObject
                        {
                            NamespaceUri = entry.Name,
                            RequiredVersion = requiredVersion,
                            AvailableVersion = availableVersion,
                            IsNotDefined = isNotDefined
                        });
                    }
                }

                // Called even when nodeSet is null, in which case an empty list is passed to the
                // grid.
                m_NamespaceGrid.Update(objects);
            }
        }

        /// <summary>
        /// Create the namespaces grid.
        /// </summary>
        /// <param name="control">Parent control.</param>
        private void CreateNamespacesGrid(Control control)
        {
            // Called by the factory through the "control_NamespacesGrid_Delegate" entry. It builds
            // the grid inside the given parent and fills it right away.
            m_NamespaceGrid = new NamespacesGrid(WorkingContext);
            m_NamespaceGrid.CreateBrowsableGrid(control.Controls);
            UpdateNamespaceGrid();
        }
        #endregion

        private void InitPropertyView()
        {
            // m_SubType still holds its earlier value here; SetInterfaceType below passes the
            // freshly read one to the factory.
            PropertyPageFactory factory = new PropertyPageFactory(ViewFrame.Id == m_DialoagViewFrameId,
                                                                  m_IsReadOnly,
                                                                  m_SupportsSubTypes,
                                                                  m_PropertyView,
                                                                  m_PropertyContainer,
                                                                  m_SubType);

            try
            {
                // Everything added between BeginInit and EndInit forms one batch. The finally
                // block guarantees EndInit even on the early return or an exception.
                m_PropertyView.BeginInit();
                ICoreObject root = ViewDomainLogic.GetService<ISelectionProvider>()?.PrimarySelection as ICoreObject;
                m_SubType = root?.GetSubType();
                factory.SetInterfaceType(m_SubType);

                var controlInfoProvider = new Dictionary<string, ControlInfoProvider>();
                // These three subtypes get the server layout, with the namespaces grid. A null
                // root or any other subtype falls through to the client layout.
                if (root != null &&
                  (m_SubType == "OpcUa.ServerConfiguration" || m_SubType == "OpcUa.WelratorInterface" || m_SubType == "OpcUa.ReferenceNamespace"))
                {
                    // "Default" supplies the tooltip hookup for the generated controls. The second
                    // key lets the factory build the namespaces grid into its parent control.
                    controlInfoProvider.Add("Default", AddServerInterfaceToolTip);
                    controlInfoProvider.Add("control_NamespacesGrid_Delegate", CreateNamespacesGrid);
                    factory.AddServerConfigurationTabs(m_PropertyView, controlInfoProvider, WorkingContext);

                    m_StrCoreObjectId = root.Id.ToString();
                    // Selection changes in the local grid re-run UpdateNodeProperties. The
                    // Disposed handler below removes this subscription again.
                    LocalSelectionProvider.SelectionChanged += UpdateNodeProperties;

                    m_PropertyView.UpdateContentAreaForNode += RefreshOpcUaAttributes;
                    // Leaves before the client setup below; the finally block still runs.
                    return;
                }

                // Show only General tab in case of servers without ServerConfiguration
                controlInfoProvider.Add("Default", AddClientInterfaceToolTip);
                // The client layout receives only the tooltip delegate, no namespaces grid, and
                // does not subscribe to selection or content-area events.
                factory.AddClientConfigurationTabs(m_PropertyView, controlInfoProvider);
            }
            finally
            {
                m_PropertyView.EndInit();
                // Unhooks both handlers when the view is disposed. This runs for either layout,
                // even though only the server layout subscribed.
                m_PropertyView.Disposed += (sender, args) =>
                {
                   LocalSelectionProvider.SelectionChanged -= UpdateNodeProperties;
                   m_PropertyView.UpdateContentAreaForNode -= RefreshOpcUaAttributes;
                };

                // If a grid row with a property container is already selected, its data is shown
                // at once without waiting for a selection change.
                if (IsNodeSelected())
                {
                    // Update DataNode and PropertyContainer
                    UpdateNodeProperties(null, null);
                }
            }
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            // Used for updating the 'General' PropertyPage.
            if (serviceType == typeof(ILocalSelectionProvider))
            {
                // Each request returns a new provider that holds a single plain object.
                var localSelectionProvider = new Automation.FrameApplication.LocalSelectionProvider();
                localSelectionProvider.Add(new object());
                return localSelectionProvider;
            }

            if (serviceType == typeof(ICommandTarget))
            {
                // Created on the first request and cached, so later requests get the same
                // mediator.
                return CommandMediator ?? (CommandMediator = new ControlCommandMediator(m_UserControl, WorkingContext, null));
            }

            return base.GetService(serviceType);
        }

        private void OnClientToolTipRequest(object sender, ToolTipInfoEventArgs e)
        {
            if (!(sender is Control control))
            {
                return;
            }

            // A control without a string Tag gives an empty base name. The keys then end in the
            // bare prefix.
            string basetTagName = GetBaseName(control.Tag as string);

            // For a Tag of "cfg_Port" the base name is "Port". The tooltip key becomes
            // "toolTip_ClientInterface_Port" and the help id "help_ClientInterface_Port".
            MultiLanguageString tipMText = GetMultiLanguageString("toolTip_ClientInterface_" + basetTagName);
            m_ToolTipInfoItem.ToolTipStandardText = tipMText;

            TipInfo tipInfo;
            string tipInfoId = "help_ClientInterface_" + basetTagName;
            m_TipInfoProvider.TryResolve(HelpIds.GetHelpId(tipInfoId), null, out tipInfo);
            m_ToolTipInfoItem.CascadedTipInfo = tipInfo;

            // Copies the texts just stored on the item into the event arguments that the tooltip
            // framework reads.
            e.ToolTipText = m_ToolTipInfoItem.ToolTipStandardText;
            e.FixedFormattedTipInfo = m_ToolTipInfoItem.CascadedTipInfo;
        }

        private void OnServerToolTipRequest(object sender, ToolTipInfoEventArgs e)
        {
            if (!(sender is Control control))
            {
                return;
            }

            string basetTagName = GetBaseName(control.Tag as string);

            // Mirrors the client handler, using the "toolTip_ServerInterface_" and
            // "help_ServerInterface_" prefixes.
            MultiLanguageString tipMText = GetMultiLanguageString("toolTip_ServerInterface_" + basetTagName);
            m_ToolTipInfoItem.ToolTipStandardText = tipMText;

            TipInfo tipInfo;
            string tipInfoId = "help_ServerInterface_" + basetTagName;
            m_TipInfoProvider.TryResolve(HelpIds.GetHelpId(tipInfoId), null, out tipInfo);
            m_ToolTipInfoItem.CascadedTipInfo = tipInfo;

            e.ToolTipText = m_ToolTipInfoItem.ToolTipStandardText;
            e.FixedFormattedTipInfo = m_ToolTipInfoItem.CascadedTipInfo;
        }

        public void Notify(IOpcUaNotification notification)
        {
            // Every notification rebuilds the whole namespace grid, whatever the notification
            // contains.
            UpdateNamespaceGrid();
        }

        private string GetTreeNodeId(Automation.UI.Controls.TreeNode node)
        {
            // Maps a tree node to its id, so a missing node gives null and the callers skip it.
            return node != null ? m_PropertyView.GetTreeNodeId(node) : null;
        }

        /// <summary>
        /// Update the DataNode and PropertyContainer after a node or a tag was selected.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="eventArgs">
        /// The event args.
        /// </param>
        private void UpdateNodeProperties(object sender, EventArgs eventArgs)
        {
            // Returns early before the view exists, without a primary core object, or while that
            // object is deleted or being deleted.
            if (m_PropertyView == null)
            {
                return;
            }

            ICoreObject coreObject = LocalSelectionProvider?.PrimarySelection as ICoreObject;

            if (coreObject == null)
            {
                return;
            }

            if (coreObject.IsDeleted || coreObject.IsDeleting)
            {
                return;
            }

            // Set the new property container
            UpdatePropertyContainer();

            // Save the current selected node
            Automation.UI.Controls.TreeNode currentlySelectetdNode = m_PropertyView.TreeSelectedNode;

            // Each of the three pages is refreshed only if its tree node exists, since the client
            // layout lacks some of them.
            string generalNodeId = GetTreeNodeId(m_PropertyView.GetTreeNode("treeNodeGeneral"));
            if (!string.IsNullOrEmpty(generalNodeId))
            {
                m_PropertyView.FireUpdateContentArea(generalNodeId);
            }

            string attributesNodeId = GetTreeNodeId(m_PropertyView.GetTreeNode("treeNodeOpcUaAttributes"));
            if (!string.IsNullOrEmpty(attributesNodeId))
            {
                m_PropertyView.FireUpdateContentArea(attributesNodeId);
            }

            string namespacesNodeId = GetTreeNodeId(m_PropertyView.GetTreeNode("treeNodeNamespaces"));
            if (!string.IsNullOrEmpty(namespacesNodeId))
            {
                m_PropertyView.FireUpdateContentArea(namespacesNodeId);
            }

            // Restore the saved selected node
            string treeNodeIdForGeneral = GetTreeNodeId(currentlySelectetdNode);
            if (!string.IsNullOrEmpty(treeNodeIdForGeneral))
            {
                m_PropertyView.TreeSelectedNode = m_PropertyView.GetTreeNode(treeNodeIdForGeneral);
            }
        }

        /// <summary>
        /// Refreshes OpcUa Attributes page.
        /// </summary>
        /// <param name="sender">The caller.</param>
        /// <param name="e">The UpdateContentAreaEventArgs event data.</param>
        private void RefreshOpcUaAttributes(object sender, UpdateContentAreaEventArgs e)
        {
            if (sender is PropertyView propertyView)
            {
                // Only the first id in the event is refreshed.
                RefreshTreeNode(propertyView, e.TreeNodeIds[0]);
            }
        }

        private void RefreshTreeNode(PropertyView propertyView, string nodeId)
        {
            if (propertyView.GetTreeNode(nodeId) == null)
            {
                return;
            }

            // Strips the prefix, so "treeNodeNamespaces" becomes "Namespaces" and matches a case
            // below.
            string nodeName = nodeId.Replace("treeNode", "");

            // Brackets the page rebuild with PropertyTreeBeginUpdate and PropertyTreeEndUpdate.
            // Ids not handled below still pass through this pair.
            propertyView.PropertyTreeBeginUpdate();

            // Built fresh for every refresh, with the current read-only, subtype-support and
            // subtype values.
            PropertyPageFactory factory = new PropertyPageFactory(ViewFrame.Id == m_DialoagViewFrameId,
                                                                   m_IsReadOnly,
                                                                   m_SupportsSubTypes,
                                                                   m_PropertyView,
                                                                   m_PropertyContainer,
                                                                   m_SubType);

            var controlInfoProvider = new Dictionary<string, ControlInfoProvider>() { { "Default", AddServerInterfaceToolTip } };

            switch (nodeName)
            {
                case "OpcUaAttributes":
                    factory.UpdateOpcUaAttributesPage(propertyView, nodeName, controlInfoProvider);
                    break;
                case "General":
                    // Uses the first selected grid row's data node. With no row selected, null is
                    // passed along with IsNodeSelected() false.
                    var selectedComponent = LocalSelectionProvider.GetSelectedComponents()?.OfType<CommonGridRow>()?.FirstOrDefault();
                    var dataNode = selectedComponent?.DataNode;
                    factory.UpdateGeneralPage(propertyView, nodeName, controlInfoProvider, IsNodeSelected(), dataNode);
                    break;
                case "Namespaces":
                    // Rebuilding the Namespaces page replaces m_NamespaceGrid through
                    // CreateNamespacesGrid.
                    controlInfoProvider.Add("control_NamespacesGrid_Delegate", CreateNamespacesGrid);
                    factory.UpdateNamespacesPage(propertyView, nodeName, controlInfoProvider, WorkingContext);
                    break;
            }

            propertyView.PropertyTreeEndUpdate();
        }

        private void SetReadOnlyStatus()
        {
           // Pages of a reference project are built as read-only.
           m_IsReadOnly = ReferenceProjectService.IsReferenceProject(WorkingContext);
        }

        private void ServerSupportsSubTypes()
        {
            // The root may be null if the id is empty or cannot be resolved. The feature service
            // then receives null as the object.
            ICoreObject root = m_OpcUaService.ServiceFactory.GetService<IObjectFrameNavigationService>()?.LookupCoreObject(m_StrCoreObjectId)?.GetTarget();
            IOpcUaFeatureService featureService = m_OpcUaService.ServiceFactory.GetService<IOpcUaFeatureService>();
            m_SupportsSubTypes = featureService.IsFeatureSupported(root, OpcUaFeatures.Feature.NewSubtypes);
        }

        /// <summary>
        /// Returns true if a node is selected
        /// </summary>
        private bool IsNodeSelected()
        {
            // True only when the first selected grid row exists and returns a property container.
            IPropertyContainer propertyContainer = LocalSelectionProvider.GetSelectedComponents()?.OfType<CommonGridRow>()?.FirstOrDefault()?.GetPropertyContainer();
            if (propertyContainer == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns property container acocordingly to selection.
        /// </summary>
        private IPropertyContainer GetPropertyContainerFromSelection()
        {
            CommonGridRow currentRow = LocalSelectionProvider.GetSelectedComponents()?.OfType<CommonGridRow>()?.FirstOrDefault();
            if (currentRow == null)
            {
                return null;
            }

            return currentRow.GetPropertyContainer();
        }

        /// <summary>
        /// Updates the property container.
        /// </summary>
        private void UpdatePropertyContainer()
        {
            IPropertyContainer mergedAdapter = GetMergedPropertyContainer();
            // Without a selected row's container, the view falls back to the project container.
            m_PropertyView.InitializePropertyContainer(mergedAdapter != null ? mergedAdapter : m_PropertyContainer);
        }

        /// <summary>
        /// Returns the merged adapter with OpcUaAttributes if selection provides a container
        /// </summary>
        private IPropertyContainer GetMergedPropertyContainer()
        {
            // A null container passes the cast as null. A non-null container that does not
            // implement IPropertyPageCompatibleContainer makes the cast throw.
            IPropertyPageCompatibleContainer propertyContainer = (IPropertyPageCompatibleContainer)GetPropertyContainerFromSelection();
            // The merge combines the row's container with the project container in one clone.
            IPropertyContainer mergedAdapter = propertyContainer?.CloneMerged(m_PropertyContainer);
            if (mergedAdapter != null)
            {
                IList<string> adapterList = mergedAdapter.Properties;
                // Adds a string adapter for each attribute field that the merged container lacks.
                // That way every field in OpcUaAttributeFields has a property on the attributes
                // page.
                foreach (string property in PropertyPageFactory.OpcUaAttributeFields)
                {
                    if (!adapterList.Contains(property))
                    {
                        var adapter = new SimplePropertyAdapter<string>(property, true);
                        ((IPropertyPageCompatibleContainer)mergedAdapter).MergeAdapter(adapter);
                    }
                }
            }

            return mergedAdapter;
        }

        /// <summary>
        /// Representation of namespace grid row object.
        /// </summary>
        private class NamespaceObject : INamespaceObject
        {
            public string NamespaceUri { get; set; }

            public string AvailableVersion { get; set; }

            public string RequiredVersion { get; set; }

            public string Source { get; set; }

            public string SubType { get; set; }

            public bool IsNotDefined { get; set; }

            /// <inheritdoc />
            public bool IsAvailableVersionCompatible
            {
                get
                {
                    // "-" or empty means no requirement, so the row counts as compatible.
                    // Otherwise the versions must match ignoring case: "1.04" against "1.04" is
                    // true, against an empty available version false.
                    if (string.IsNullOrEmpty(RequiredVersion) || RequiredVersion == "-")
                    {
                        return true;
                    }

                    return !string.IsNullOrEmpty(AvailableVersion) && RequiredVersion.Equals(AvailableVersion, StringComparison.InvariantCultureIgnoreCase);
                }
            }

        }
    }
}
