/*
 * Builds the root row of the Simatic interface editor grid and reports the grid's row count. Every
 * dependency except the constructor's fields is looked up through the view as an IServiceProvider
 * each time a property is read: the configuration object id is registered under the string type,
 * the grid under IBrowsable, plus the service factory and the OPC UA service. CreateRootRow
 * returns null when the id is null or empty or when either service is missing; otherwise it wraps
 * a new editor node in a root row.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.BusinessLogic
{
    using System;
    using Automation.Basics.Browsing;
    using Automation.FrameApplication;
    using Automation.ObjectFrame;
    using global::Siemens.Welrator.OpcUa.BusinessLogic;
    using global::Siemens.Welrator.OpcUa.BusinessLogic.Base;
    using global::Siemens.Welrator.OpcUa.BusinessLogic.Grid;
    using global::Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
    using global::Siemens.Welrator.OpcUa.BusinessLogic.Services;
    using DataModel;
    using Editors.Common.BrowsableGrid.DataModel.Row;
    using Services;
    using SimaticInterfaceEditor.DataModel;
    using Automation.ObjectFrame.Extensions;

    /// <summary>
    /// Row Factory for the Simatic interface editor grid
    /// </summary>
    internal class SimaticEditorRowFactory
    {
        private readonly IServiceFactory m_ServiceFactory;
        private readonly IView m_View;
        private readonly IServiceProvider m_ServiceProvider;


        /// <summary>
        /// Initializes a new instance of the <see cref="SimaticEditorRowFactory"/> class.
        /// </summary>
        /// <param name="view">Reference to IView of view</param>
        public SimaticEditorRowFactory(IView view)
        {
            m_View = view;

            // The domain logic found on the view also serves as the service provider handed to
            // each root row; if the view has none, both fields stay null.
            IWelratorInterfaceEditorDomainLogic viewDomainLogic = view.GetService(typeof(IWelratorInterfaceEditorDomainLogic)) as IWelratorInterfaceEditorDomainLogic;
            m_ServiceProvider = viewDomainLogic;
            m_ServiceFactory = viewDomainLogic?.GetService<IServiceFactory>();
        }

        /// <summary>
        /// Create top level row.
        /// </summary>
        /// <returns>Top level row.</returns>
        public CommonGridRow CreateRootRow()
        {
            return CreateRootRowImpl();
        }

        /// <summary>
        /// Gets the number of nodes.
        /// </summary>
        /// <value>The number of nodes.</value>
        public int NumberOfNodes => NumberOfNodesImpl();

        #region Implementation

        /// <summary>
        /// Get number of nodes.
        /// </summary>
        /// <returns>Number.</returns>
        private int NumberOfNodesImpl()
        {
            // Reads Count straight from the browsable grid registered on the view, so the figure
            // is the grid's count rather than anything walked from the data model.
            return m_View.GetService<IBrowsableGrid>().Count;
        }

        /// <summary>
        /// Create root row.
        /// </summary>
        /// <returns>Root row.</returns>
        private CommonGridRow CreateRootRowImpl()
        {
            // Read once into a local, because each property access queries the view again.
            var configurationObjectId = ConfigurationObjectId;

            if (string.IsNullOrEmpty(configurationObjectId))
            {
                return null;
            }

            var serviceFactory = ServiceFactory;
            if (serviceFactory == null)
            {
                return null;
            }

            var service = OpcUaService;
            if (service == null)
            {
                return null;
            }

            // BrowseName and NodeName both take the configuration object's name, which is null
            // when the navigation service or the object lookup yields nothing; LocalData is empty
            // and Type is the interface node type resource text.
            var node = new UaDataWelratorEditorNode(configurationObjectId, new WelratorNode(serviceFactory), service);
            node.SetPropertyValue("BrowseName", RootName);
            node.SetPropertyValue("NodeName", RootName);
            node.SetPropertyValue("LocalData", string.Empty);
            node.SetPropertyValue("Type", global::Siemens.Welrator.OpcUa.Resources.BusinessLogic.WelratorInterface_NodeType);
            // Unlike the rows made by OpcUaSimaticRowCreator, the root gets a
            // ServerClipboardRenderer, the grid itself as parent, and true as the last argument,
            // and is marked as the Root node type.
            var root = new OpcUaSimaticGridRow(node, BrowsableGrid, new ServerClipboardRenderer(), m_ServiceProvider, true)
            {
                NodeType = global::Siemens.Welrator.OpcUa.BusinessLogic.WelratorInterfaceNodeTypes.Root
            };

            return root;
        }

        /// <summary>
        /// Returns the data node of the first row in the grid collection, or null when the grid or
        /// collection is missing, the collection is empty, or that row or its node has another
        /// type.
        /// </summary>
        private UaDataWelratorEditorNode GetDataNodeFromRoot()
        {
            var grid = BrowsableGrid;
            var collection = grid?.GetCollection();
            if (collection == null)
            {
                return null;
            }

            if (collection.Count <= 0)
            {
                return null;
            }

            var row = collection[0] as OpcUaSimaticGridRow;
            var dataNode = row?.DataNode as UaDataWelratorEditorNode;
            return dataNode;
        }

        /// <summary>
        /// Root node name.
        /// </summary>
        private string RootName
        {
            get
            {
                var configurationObject = ConfigurationObject;

                return configurationObject?.GetName();
            }
        }

        /// <summary>
        /// Resolves the configuration id through the frame navigation service taken from the
        /// service factory; null when either is missing.
        /// </summary>
        private ICoreObject ConfigurationObject
        {
            get
            {
                var navigationService = FrameNavigationService;
                return navigationService?.LookupCoreObject(ConfigurationObjectId);
            }
        }

        private IObjectFrameNavigationService FrameNavigationService => ServiceFactory?.GetService<IObjectFrameNavigationService>();

        /// <summary>
        /// These lookups run on every access, so they follow the view's current services, and they
        /// yield null when the view is not an IServiceProvider.
        /// </summary>
        private IServiceFactory ServiceFactory => (m_View as IServiceProvider)?.GetService(typeof(IServiceFactory)) as IServiceFactory;

        private IOpcUaService OpcUaService => (m_View as IServiceProvider)?.GetService(typeof(IOpcUaService)) as IOpcUaService;

        private IWelratorInterfaceEditorDomainLogic DomainLogic => (m_View as IServiceProvider)?.GetService(typeof(IWelratorInterfaceEditorDomainLogic)) as IWelratorInterfaceEditorDomainLogic;

        private OpcUaSimaticGrid BrowsableGrid => (m_View as IServiceProvider)?.GetService(typeof(IBrowsable)) as OpcUaSimaticGrid;

        /// <summary>
        /// The configuration object id is stored on the view under the type string.
        /// </summary>
        private string ConfigurationObjectId => (m_View as IServiceProvider)?.GetService(typeof(string)) as string;

        #endregion
    }
}
