/*
 * Hosts a property view with a navigation tree inside a user control and fills it with pages
 * chosen from the current selection. UpdatePropertyPage records the load context, meaning the
 * runtime type of the selected data handler or core object, and the core object id.
 * CreateViewControl then builds the container, the view and the pages once, so those values must
 * already be set when it first runs. Clicking a tree node rebuilds the property container and
 * fills the chosen page through a delegate. Online state changes recompute the read-only flag and
 * refresh the selected page, and Select moves the view to the tree node, section and control of a
 * selection info.
 */
using OpcUa.Ui.Common;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Abstraction.Helpers;
using Siemens.Automation.UI.Controls.Abstraction;
using Siemens.Automation.Basics.NlsSupport;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Services;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.Base.BusinessLogic;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.FrameApplication.CoreObjectUi;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.DomainModel;
using Siemens.Automation.FrameApplication.ManualDirectoryGenerator;
using Siemens.Automation.FrameApplication.ViewManager;
using Siemens.Automation.OnlineHelpLib;
using Siemens.Automation.UI.Controls.PropertyViewControl;
using Siemens.Automation.UI.Controls.Grid.Cells;
using Siemens.Automation.UI.Controls.Grid.Search;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.Evvaza.Basics;
using Siemens.Welrator.OpcUa.Bl;
using Siemens.Automation.DomainServices;
using Siemens.Automation.FrameApplication.ControlCommandRouting;
using Siemens.Automation.FrameApplication.CommandManagerImp;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.UI.Abstraction.Grid;
using Siemens.Automation.Features;
using Siemens.Welrator.Lang.PLInterface;
using Siemens.Automation.FrameApplication.PropertyEditor;
using Siemens.Automation.Basics.Licensing;
using System.ComponentModel.Design;
using UserControl = Siemens.Automation.UI.Controls.UserControl;
using Siemens.Welrator.Lang.API.TypeSystem;
namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View
{
    /// <summary>
    /// Acts as the property page tab and as a service provider for the hosted controls, and
    /// forwards unknown service requests to the base view.
    /// </summary>
    internal class OpcUaClientViewDlc : AbstractViewDlc<UserControl>, IPropertyPageTab, IServiceProvider, IPropertyViewSelectionSupporter
    {
        /// <summary>
        /// Created on the first CreateViewControl call and returned unchanged by every later call.
        /// </summary>
        UserControl m_UserControl;
        IPropertyContainer m_PropertyContainer;
        PropertyView m_PropertyView;
        /// <summary>
        /// Runtime type of the selected data handler or core object; InitPropertyView and
        /// HandleOnlineStateChange use it to decide which pages exist.
        /// </summary>
        Type m_LoadContext;

        IOnlineService m_OnlineService;
        ObjectId m_CoreObjectId;
        /// <summary>
        /// Cached result of the online and read-only checks; HandleOnlineStateChange compares
        /// against it to detect a change.
        /// </summary>
        bool m_IsOnlineOrReadOnly;

        OpcUaClientConfigurationPropertyPage m_ClientConfigurationPropertyPage;
        IOpcUaBlockPropertyPage m_BlockPropertyPage;
        ControlCommandMediator CommandMediator { get; set; }
        ILocalSelectionProvider LocalSelectionProvider { get; set; }

        /// <summary>
        /// Null when the view domain logic does not implement the controller interface.
        /// </summary>
        IOpcUaPvcPropertyPageSupportController PvcPropertyPageSupportController => ViewDomainLogic as IOpcUaPvcPropertyPageSupportController;

        /// <summary>
        /// The order matters: the view is initialized with the container, the pages need the view,
        /// and the online service must be loaded before the read-only status is computed, because
        /// IsOpcTargetOnline reports false without it. SetOnlineOrReadOnlyStatus also needs the
        /// client configuration page that InitPropertyView creates.
        /// </summary>
        protected override UserControl CreateViewControl()
        {
            UserControl userControl;
            if (m_UserControl == null)
            {
                m_UserControl = new UserControl();

                CreatePropertyContainer();
                CreatePropertyView();
                InitPropertyView();

                RegisterForOnlineStatusChange();
                SetOnlineOrReadOnlyStatus();

                m_UserControl.Controls.Add(m_PropertyView);
            }

            userControl = m_UserControl;
            return userControl;
        }

        /// <summary>
        /// Leaves the container null when the controller is missing.
        /// </summary>
        void CreatePropertyContainer() => m_PropertyContainer = PvcPropertyPageSupportController?.GetPropertyContainer();

        /// <summary>
        /// Takes one of two paths: a selection that exposes a property page support data handler
        /// through its property container, or a plain configuration core object.
        /// </summary>
        void IPropertyPageTab.UpdatePropertyPage(ISelectionProvider selectionProvider, IWorkingContext workingContext)
        {
            var coreObjectTypePropertyAdapter = (selectionProvider?.PrimarySelection as IServiceProvider)?.GetService(typeof(IPropertyContainer)) as IPropertyContainer;
            // The container is indexed by the handler interface's full type name, so the adapter
            // is found only when the selection registers a property under that exact key.
            var pageSupporterDataHandlerPropertyAdapter = coreObjectTypePropertyAdapter?[typeof(IPropertyPageSupportDataHandler).FullName];

            if (pageSupporterDataHandlerPropertyAdapter != null)
            {
                var propertyPageSupportDataHandler = pageSupporterDataHandlerPropertyAdapter.PropertyValue as IPropertyPageSupportDataHandler;
                PvcPropertyPageSupportController.SetPropertyPageSupportDataHandler(propertyPageSupportDataHandler);
                // The handler's runtime type later selects the block property page in
                // InitPropertyView.
                m_LoadContext = propertyPageSupportDataHandler?.GetType();
                if (propertyPageSupportDataHandler != null)
                {
                    m_CoreObjectId = propertyPageSupportDataHandler.EnvironmentTarget().Id;
                }
            }
            else
            {
                // Accepts the core object either as the selection itself or as a service offered
                // by the selection.
                var configurationCoreObject = selectionProvider.PrimarySelection as ICoreObject;
                configurationCoreObject = configurationCoreObject ?? (selectionProvider.PrimarySelection as IServiceProvider)?.GetService(typeof(ICoreObject)) as ICoreObject;
                if (configurationCoreObject != null)
                {
                    PvcPropertyPageSupportController.SetConfigurationCoreObjectId(configurationCoreObject.Id.ToString());
                    m_CoreObjectId = configurationCoreObject.Id;
                }
                // Ends up null when no core object was resolved, which gives no block page and
                // only the connection configuration in InitPropertyView.
                m_LoadContext = configurationCoreObject?.GetType();
            }
        }

        /// <summary>
        /// Answers two services locally and creates each one lazily on first request, so repeated
        /// requests return the same instance.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType)
        {
            object retVal;
            if (serviceType == typeof(ILocalSelectionProvider))
            {
                if (LocalSelectionProvider == null)
                {
                    var localSelectionProvider = new LocalSelectionProvider();
                    // Seeds the provider with a new plain object so that it holds one entry.
                    localSelectionProvider.Add(new object());
                    LocalSelectionProvider = localSelectionProvider;
                }
                retVal = LocalSelectionProvider;
            }
            else if ((serviceType == typeof(ICommandTarget)))
            {
                // Routes commands for the user control within the working context; the mediator is
                // kept in CommandMediator and reused on later requests.
                retVal = CommandMediator ?? (CommandMediator = new Automation.FrameApplication.ControlCommandRouting.ControlCommandMediator(m_UserControl, WorkingContext, null));
            }
            else
            {
                retVal = base.GetService(serviceType);
            }
            return retVal;
        }

        void CreatePropertyView()
        {
            // Runtime data binding is enabled for the tree and the tree is shown, so the view has
            // navigation nodes that raise UpdateContentAreaForNode.
            m_PropertyView = new PropertyView
            {
                AllowTreeViewRunTimeDatabinding = true
            };
            m_PropertyView.InitializePropertyContainer(m_PropertyContainer);
            m_PropertyView.AccessibleName = "acPropertyPageViewControl";
            m_PropertyView.Dock = DockStyle.Fill;
            m_PropertyView.ShowTree = true;
        }

        /// <summary>
        /// The try/finally makes EndInit and the node-click registration run even on the early
        /// return for the client configuration.
        /// </summary>
        void InitPropertyView()
        {
            try
            {
                m_PropertyView.BeginInit();

                m_ClientConfigurationPropertyPage = new OpcUaClientConfigurationPropertyPage(m_PropertyView, m_PropertyContainer, m_CoreObjectId, WorkingContext);

                // When the load context's full type name equals this fixed string, only the client
                // interface pages are added; returning here skips the block page and
                // AddConnectionConfiguration, but the finally block still runs.
                if (m_LoadContext?.FullName == "PE.Siemens.Welrator.OpcUa.Model.OpcUaClientConfigurationDataImplementation")
                {
                    m_ClientConfigurationPropertyPage.AddClientInterfacePropertyPages();
                    return;
                }
                else if (m_LoadContext == typeof(UaConnectDataHandler))
                {
                    // Each data handler type maps to exactly one block property page, all built on
                    // the same view and container.
                    m_BlockPropertyPage = new OpcUaConnectPropertyPage(m_PropertyView, m_PropertyContainer);
                }
                else if (m_LoadContext == typeof(UaDisconnectDataHandler))
                {
                    m_BlockPropertyPage = new OpcUaDisconnectPropertyPage(m_PropertyView, m_PropertyContainer);
                }
                else if (m_LoadContext == typeof(UaNamespaceGetIndexListDataHandler))
                {
                    m_BlockPropertyPage = new OpcUaNamespaceGetIndexListPropertyPage(m_PropertyView, m_PropertyContainer);
                }
                else if (m_LoadContext == typeof(UaNodeGetHandleListDataHandler))
                {
                    m_BlockPropertyPage = new OpcUaNodeGetHandleListPropertyPage(m_PropertyView, m_PropertyContainer);
                }
                else if (m_LoadContext == typeof(UaNodeReleaseHandleListDataHandler))
                {
                    m_BlockPropertyPage = new OpcUaNodeReleaseHandleListPropertyPage(m_PropertyView, m_PropertyContainer);
                }
                else if (m_LoadContext == typeof(UaReadListDataHandler))
                {
                    m_BlockPropertyPage = new OpcUaReadListPropertyPage(m_PropertyView, m_PropertyContainer);
                }
                else if (m_LoadContext == typeof(UaWriteListDataHandler))
                {
                    m_BlockPropertyPage = new OpcUaWriteListPropertyPage(m_PropertyView, m_PropertyContainer);
                }
                else if (m_LoadContext == typeof(UaMethodGetHandleListDataHandler))
                {
                    m_BlockPropertyPage = new OpcUaMethodGetHandleListPropertyPage(m_PropertyView, m_PropertyContainer);
                }
                else if (m_LoadContext == typeof(UaMethodReleaseHandleListDataHandler))
                {
                    m_BlockPropertyPage = new OpcUaMethodReleaseHandleListPropertyPage(m_PropertyView, m_PropertyContainer);
                }
                else if (m_LoadContext == typeof(UaMethodCallDataHandler))
                {
                    m_BlockPropertyPage = new OpcUaMethodCallPropertyPage(m_PropertyView, m_PropertyContainer);
                }

                // When the load context matches no branch, m_BlockPropertyPage stays null and only
                // the connection configuration is added.
                m_BlockPropertyPage?.Initialize();
                m_ClientConfigurationPropertyPage.AddConnectionConfiguration(null);
            }
            finally
            {
                // Closes the batch update opened by BeginInit so the view processes the pages
                // added in between.
                m_PropertyView.EndInit();

                // Register on node click delegate.
                m_PropertyView.UpdateContentAreaForNode += UpdateCurrentPropertyView;

                // Unregister when the view is closed.
                m_PropertyView.Disposed += (object sender, EventArgs args) =>
                {
                    m_PropertyView.UpdateContentAreaForNode -= UpdateCurrentPropertyView;
                };
            }
        }

        /// <summary>
        /// Either condition is enough to lock the pages, and the combined flag goes to both the
        /// client configuration page and any block page.
        /// </summary>
        void SetOnlineOrReadOnlyStatus()
        {
            m_IsOnlineOrReadOnly = IsOpcTargetOnline() || IsProjectReadOnly();
            m_ClientConfigurationPropertyPage.IsOnlineOrReadOnly = m_IsOnlineOrReadOnly;
            if (m_BlockPropertyPage != null)
            {
                m_BlockPropertyPage.IsOnlineOrReadOnly = m_IsOnlineOrReadOnly;
            }
        }

        bool IsOpcTargetOnline()
        {
            // The core object is looked up again on each call from the stored id, so a null
            // result, such as before any selection, gives false.
            var coreObject = ObjectHelper.GetTargetCoreObject(WorkingContext, m_CoreObjectId);
            if (coreObject == null)
            {
                return false;
            }
            // With no online service the comparison is between null and Online, which is false.
            return (m_OnlineService?.GetOnlineState(coreObject) == TargetOnlineState.Online);
        }

        bool IsProjectReadOnly()
        {
            var coreObject = ObjectHelper.GetTargetCoreObject(WorkingContext, m_CoreObjectId);
            return coreObject?.IsReadOnly ?? false;
        }

        void RegisterForOnlineStatusChange()
        {
            // The online service is loaded by name through the working context's DLC manager; if
            // either is missing the view never reacts to online state changes.
            m_OnlineService = WorkingContext?.DlcManager?.Load("Siemens.Automation.DomainServices.OnlineService") as IOnlineService;
            if (m_OnlineService == null)
            {
                // Do not register for online status change handling.
                return;
            }

            // Register for the changed online status.
            m_OnlineService.OnlineStateChanged += HandleOnlineStateChange;

            // Unregister when the view is closed.
            m_PropertyView.Disposed += (object sender, EventArgs args) =>
            {
                m_OnlineService.OnlineStateChanged -= HandleOnlineStateChange;
            };
        }

        /// <summary>
        /// Refreshes the selected page only when the combined online or read-only flag actually
        /// flips.
        /// </summary>
        void HandleOnlineStateChange(object sender, EventArgs args)
        {
            // Skip if the property view is closed.
            if (m_PropertyView == null)
            {
                return;
            }

            bool oldValue = m_IsOnlineOrReadOnly;
            SetOnlineOrReadOnlyStatus();

            // Skip if the online or readonly status has not changed.
            if (m_IsOnlineOrReadOnly == oldValue)
            {
                return;
            }

            var node = m_PropertyView.TreeSelectedNode;
            if (node == null)
            {
                return;
            }

            var nodeId = m_PropertyView.GetTreeNodeId(node);

            // Skip if node id cannot be identified.
            if (nodeId == null)
            {
                return;
            }

            // Tree node ids carry a "treeNode_" prefix, so "treeNode_Security" gives the page id
            // "Security".
            var pageId = nodeId.Replace("treeNode_", "");

            // Skip if it is root node.
            if (pageId == "ConnectionConfiguration")
            {
                return;
            }

            // Skip connection configuration pages if the client config is not opened.
            if (m_LoadContext?.FullName != "PE.Siemens.Welrator.OpcUa.Model.OpcUaClientConfigurationDataImplementation")
            {
                // These three pages belong to the client configuration and are not refreshed for
                // block selections.
                if (pageId == "ConnectionParameter" || pageId == "Security" || pageId == "Languages")
                {
                    return;
                }
            }

            // Refresh the property page.
            m_PropertyView.FireUpdateContentArea(nodeId);
            // Firing the update rebuilds the page content, and the node is then selected again by
            // its id.
            m_PropertyView.TreeSelectedNode = m_PropertyView.GetTreeNode(nodeId);
        }
        /// <summary>
        /// Only the first tree node id in the event is used, with its prefix stripped to form the
        /// page name.
        /// </summary>
        void UpdateCurrentPropertyView(object sender, UpdateContentAreaEventArgs args)
        {
            if (!(sender is PropertyView pv))
            {
                return;
            }

            var name = args.TreeNodeIds[0].Replace("treeNode_", "");

            // Each node click gets a freshly fetched container before the page is filled.
            UpdatePropertyContainer();

            pv.PropertyTreeBeginUpdate();

            UpdatePage(name, GetPagePopulatorDelegate(name));

            pv.PropertyTreeEndUpdate();
        }

        /// <summary>
        /// Fetches a new container from the controller and hands it to the view and to every page
        /// that exists, so all of them share the same instance.
        /// </summary>
        void UpdatePropertyContainer()
        {
            m_PropertyContainer = null;
            CreatePropertyContainer();
            m_PropertyView.InitializePropertyContainer(m_PropertyContainer);
            if (m_ClientConfigurationPropertyPage != null)
            {
                m_ClientConfigurationPropertyPage.PropertyContainer = m_PropertyContainer;
            }
            if (m_BlockPropertyPage != null)
            {
                m_BlockPropertyPage.PropertyContainer = m_PropertyContainer;
            }
        }

        /// <summary>
        /// Maps a page name to the page method that fills its body; an unknown name returns null,
        /// and UpdatePage then opens and closes an empty page.
        /// </summary>
        Action<string> GetPagePopulatorDelegate(string name)
        {
            if (name == "ConnectionParameter")
            {
                return m_ClientConfigurationPropertyPage.AddPageBodyConnectionParameter;
            }
            else if (name == "Security")
            {
                return m_ClientConfigurationPropertyPage.AddPageBodySecurity;
            }
            else if (name == "Languages")
            {
                return m_ClientConfigurationPropertyPage.AddPageBodyLanguages;
            }
            else if (name == "ClientInterface")
            {
                // The last three names are served by the block property page, while the first
                // three come from the client configuration page.
                return m_BlockPropertyPage.AddPageBodyClientInterface;
            }
            else if (name == "DataAccess")
            {
                return m_BlockPropertyPage.AddPageBodyDataAccess;
            }
            else if (name == "BlockParameter")
            {
                return m_BlockPropertyPage.AddPageBodyBlockParameter;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds page and node ids from the same name: for "Security" the page is "page_Security",
        /// its title resource key is "page_Security", and its tree node is "treeNode_Security".
        /// </summary>
        void UpdatePage(string name, Action<string> action)
        {
            m_PropertyView.BeginPage("page_" + name,
                              new MultiLanguageString("page_" + name, typeof(PropertyPage)),
                              "treeNode_" + name);
            action?.Invoke(name);
            m_PropertyView.EndPage();
        }

        /// <summary>
        /// Navigates in three steps, tree node, then section, then control, and stops at the first
        /// step that cannot be resolved.
        /// </summary>
        public void Select(object propertyViewSelectionInfo)
        {
            // Skip if the property view could not be created.
            if (m_PropertyView == null)
            {
                return;
            }

            // A null selection info gives a null control id and ends the method.
            var controlId = ((IOpcUaSelectionInfo)propertyViewSelectionInfo)?.ControlId;
            // Skip if the control id is invalid.
            if (controlId == null)
            {
                return;
            }

            // Skip if cannot select the tree node.
            var node = m_PropertyView.GetTreeNode(ControlMap.GetTreeNode(controlId));
            if (node == null)
            {
                return;
            }
            m_PropertyView.TreeSelectedNode = node;

            // Skip if the property section cannot be identified.
            var section = ControlMap.GetSection(controlId);
            if (section == null)
            {
                return;
            }
            m_PropertyView.GoToSection(section);

            // Searches child controls recursively by name; if none exist yet, the view is asked to
            // scroll the control into its visible area.
            var components = m_PropertyView.Controls.Find(controlId, true);
            if (components.Length == 0)
            {
                m_PropertyView.BringControlToVisibleArea(new ControlSelectionInfo(controlId));
            }

            // Set the focus to the respective cell.
            components.FirstOrDefault()?.Focus();
        }
    }
}
