using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using System;
using Siemens.Automation.Basics;


namespace Siemens.Welrator.OpcUa.UserInterface.Editors.WelratorInterfaceEditor.BusinessLogic
{
    /// <summary>
    /// This class contains the factory methods to create new rows of welrator elements.
    /// </summary>
    internal class WelratorElementsRowFactory
    {
        private readonly IServiceFactory m_ServiceFactory;
        private readonly IView m_View;
        private readonly IServiceProvider m_ServiceProvider;

        private const string s_TagSubfolder = "OPC_UA_Elements_Folder_Tag_TagSubFolder";
        private const string s_SystemConstants = "OPC_UA_Elements_Folder_Tag_SystemConstants";
        private const string s_UserConstants = "OPC_UA_Elements_Folder_Tag_UserConstants";
        private const string s_TechnologyObject = "OPC_UA_Elements_Folder_TechnologyObjects";
        private const string s_SoftwareUnitsFolder = "OPC_UA_Elements_Folder_SoftwareUnits";
        private const string s_ProgramBlocks = "OPC_UA_Elements_Folder_ProgramBlocks";
        private const string s_PlcTags = "OPC_UA_Elements_Folder_PLCtags";

        /// <summary>
        /// Creates an instance of <see cref="WelratorElementsRowFactory"/>.
        /// </summary>
        /// <param name="view">Editor view, which is needed to get the needed domain logic.</param>
        public WelratorElementsRowFactory(IView view)
        {
            m_View = view;
            // The view is asked for the domain logic and the result is kept as the service
            // provider; if the view does not supply it, both this field and the service factory
            // stay null and every row built later receives null.
            m_ServiceProvider = ((IServiceProvider)view).GetService(typeof(IWelratorElementViewerDomainLogic)) as IWelratorElementViewerDomainLogic;
            // The null-conditional keeps construction from throwing when the domain logic is
            // missing; the factory is then null rather than raising an error.
            m_ServiceFactory = ((IWelratorElementViewerDomainLogic)m_ServiceProvider)?.GetService<IServiceFactory>();
        }

        /// <summary>
        /// Creates the root row.
        /// </summary>
        /// <param name="nodeType">Defines which welrator rowtype should be created.</param>
        /// <returns>Root row, if the rowtype is valid, otherwise empty.</returns>
        public CommonGridRow CreateRootRow(WelratorInterfaceNodeTypes nodeType)
        {
            // Returns null when the grid or configuration object id cannot be resolved, or when
            // the node type is not a root type.
            return CreateRootRowImpl(nodeType);
        }

        /// <summary>
        /// Creates a row for the server element grid view.
        /// </summary>
        /// <param name="rootNode">Root node.</param>
        /// <param name="node">Data node for the new row.</param>
        /// <param name="parent">Parent data row.</param>
        /// <param name="nodeType">Welrator node type for the row.</param>
        public CommonGridRow CreateRow(IDataNode rootNode, IDataNode node, IBrowsable parent, WelratorInterfaceNodeTypes nodeType)
        {
            // A new child collection service is created for every row, so rows share no service
            // state through this factory.
            CommonGridRow row = new OpcUaElementGridRow(
                new ServerInterfaceChildCollectionService(m_ServiceProvider).CreateServerNode(node, rootNode),
                parent,
                new ServerClipboardRenderer(),
                m_ServiceProvider)
            {
                NodeType = nodeType
            };
            return row;
        }

        /// <summary>
        /// Creates a row for the server element grid view.
        /// </summary>
        /// <param name="rootNode">Root node.</param>
        /// <param name="node">Data node for the new row.</param>
        /// <param name="parent">Parent data row.</param>
        public CommonGridRow CreateRow(IDataNode rootNode, IDataNode node, IBrowsable parent)
        {
            CommonGridRow row = new OpcUaElementGridRow(
                new ServerInterfaceChildCollectionService(m_ServiceProvider).CreateServerNode(node, rootNode),
                parent,
                new ServerClipboardRenderer(),
                m_ServiceProvider);
            return row;
        }

        /// <summary>
        /// Creates a row for the server element grid view.
        /// </summary>
        /// <param name="nodeType">Welrator node type for the row.</param>
        /// <param name="parent">Parent data row.</param>
        public CommonGridRow CreateRow(WelratorInterfaceNodeTypes nodeType, IBrowsable parent)
        {
            // The grid is only checked for presence here; the row is attached to the given parent,
            // not to the grid.
            var view = ((IServiceProvider)m_View).GetService(typeof(IBrowsable)) as OpcUaElementsGrid;
            if (view == null)
            {
                return null;
            }
            // The view answers a request for the string type with the configuration object id; an
            // empty or missing id yields no row.
            var object_id = ((IServiceProvider)m_View).GetService(typeof(string)) as string;
            if (string.IsNullOrEmpty(object_id))
            {
                return null;
            }
            // The server node is built with no data or root node, only the service factory and
            // configuration object id.
            CommonGridRow row = new OpcUaElementGridRow(
                new UaDataServerNode(null, null, m_ServiceFactory, object_id, null),
                parent, 
                new ServerClipboardRenderer(),
                nodeType,
                m_ServiceProvider);
            return row;
        }

        /// <summary>
        /// Creates a new welrator tag subfolder row.
        /// </summary>
        /// <param name="nodeType">Defines what kind of node it is. E. g. <see cref="WelratorInterfaceNodeTypes.TagFolders" /></param>
        /// <param name="dataNode">Data node</param>
        /// <param name="folder">Element folder.</param>
        /// <param name="rootNode">Root node.</param>
        /// <param name="parent">Parent browsable.</param>
        /// <returns>Row with the requested type.</returns>
        public CommonGridRow CreateTagSubFolder(WelratorInterfaceNodeTypes nodeType, IDataNode dataNode, IBrowsable folder, ICoreObject rootNode, IBrowsable parent)
        {
            return CreateTagSubFolderImpl(nodeType, dataNode, folder, rootNode, parent);
        }

        /// <summary>
        /// Creates a new welrator tag subfolder row.
        /// </summary>
        /// <param name="nodeType">Defines what kind of node it is. E. g. <see cref="WelratorInterfaceNodeTypes.TagFolders" /></param>
        /// <param name="dataNode">Data node</param>
        /// <param name="folder">Element folder.</param>
        /// <param name="rootNode">Root node.</param>
        /// <param name="parent">Parent browsable.</param>
        /// <returns>Row with the requested type</returns>
        private CommonGridRow CreateTagSubFolderImpl(WelratorInterfaceNodeTypes nodeType, IDataNode dataNode, IBrowsable folder, ICoreObject rootNode, IBrowsable parent)
        {
            // Grid and id are read again from the view on each call rather than cached, so a row
            // always reflects the view's current state.
            OpcUaElementsGrid browsableGrid = BrowsableGrid;
            if (browsableGrid == null)
            {
                return null;
            }
            string configurationObjectId = ConfigurationObjectId;
            if (string.IsNullOrEmpty(configurationObjectId))
            {
                return null;
            }

            // Only user constants, system constants and tag folders produce a row; any other node
            // type yields null.
            switch (nodeType)
            {
                case WelratorInterfaceNodeTypes.UserConstants:
                    // The grid, not the passed parent, becomes the row's browsable parent; the
                    // parent is only used to build the element node and to read its data node.
                    return new OpcUaElementGridRow(
                            new UaDataWelratorElementNode(configurationObjectId,
                                CreateTagTableUserConstants(folder, rootNode, parent, dataNode, DataNode(parent), configurationObjectId), true),
                            browsableGrid,
                            new ServerClipboardRenderer(),
                            nodeType,
                            m_ServiceProvider)
                    {
                        // NodeType is set again in the initializer with the same value the
                        // constructor received.
                        NodeType = WelratorInterfaceNodeTypes.UserConstants
                    };

                case WelratorInterfaceNodeTypes.SystemConstants:
                    return new OpcUaElementGridRow(
                            new UaDataWelratorElementNode(configurationObjectId,
                                CreateTagTableSystemConstants(folder, rootNode, parent, dataNode, DataNode(parent), configurationObjectId), true),
                            browsableGrid,
                            new ServerClipboardRenderer(),
                            nodeType,
                            m_ServiceProvider)
                    {
                        NodeType = WelratorInterfaceNodeTypes.SystemConstants
                    };
                
                // The default case sits before the tag folder case, but switch order does not
                // affect matching, so tag folders still reach their own case.
                default:
                    return null;
                case WelratorInterfaceNodeTypes.TagSubFolder:
                    return new OpcUaElementGridRow(
                            new UaDataWelratorElementNode(configurationObjectId,
                                CreateTagTableSubFolder(folder, rootNode, parent, dataNode, DataNode(parent), configurationObjectId), true),
                            browsableGrid,
                            new ServerClipboardRenderer(),
                            nodeType,
                            m_ServiceProvider)
                    {
                        NodeType = WelratorInterfaceNodeTypes.TagSubFolder
                    };
            }
            
        }

        /// <summary>
        /// 1. Creates a new welrator root tag folder row.
        /// 2. Returns root rows alias software units, tech objects, ...
        /// </summary>
        /// <param name="nodeType">Defines what kind of node it is. E. g. <see cref="WelratorInterfaceNodeTypes.ProgramBlock" /></param>
        /// <returns>Row with the requested type</returns>
        private CommonGridRow CreateRootRowImpl(WelratorInterfaceNodeTypes nodeType)
        {
            OpcUaElementsGrid browsableGrid = BrowsableGrid;
            if (browsableGrid == null)
            {
                return null;
            }
            string configurationObjectId = ConfigurationObjectId;
            if (string.IsNullOrEmpty(configurationObjectId))
            {
                return null;
            }

            // Each root type maps to one folder lookup; a controller without the folder gets no row.
            switch (nodeType)
            {
                case WelratorInterfaceNodeTypes.ProgramBlock:
                    if (CreateProgramBlockFolder(configurationObjectId) == null)
                    {
                        break;
                    }
                    return new OpcUaElementGridRow(
                            new UaDataWelratorElementNode(configurationObjectId, CreateProgramBlockFolder(configurationObjectId), false),
                            browsableGrid,
                            new ServerClipboardRenderer(),
                            nodeType,
                            m_ServiceProvider);

                case WelratorInterfaceNodeTypes.TechObjects:
                    if (CreateTechnologyObjectFolder(configurationObjectId) == null)
                    {
                        break;
                    }
                    return new OpcUaElementGridRow(
                            new UaDataWelratorElementNode(configurationObjectId, CreateTechnologyObjectFolder(configurationObjectId), false),
                            browsableGrid,
                            new ServerClipboardRenderer(),
                            nodeType,
                            m_ServiceProvider);

                case WelratorInterfaceNodeTypes.TagFolders:
                    if (CreateTagTableFolder(configurationObjectId) == null)
                    {
                        break;
                    }
                    return new OpcUaElementGridRow(
                            new UaDataWelratorElementNode(configurationObjectId,
                                CreateTagTableFolder(configurationObjectId), false),
                            browsableGrid,
                            new ServerClipboardRenderer(),
                            nodeType,
                            m_ServiceProvider);

                case WelratorInterfaceNodeTypes.SoftwareUnit:
                    // Software units are checked first so that a project without a software units
                    // folder produces no row at all; the folder node is then built a second time
                    // for the row itself.
                    if (CreateSoftwareUnitFolder(configurationObjectId) == null)
                    {
                        // Breaking out falls through to the null return after the switch.
                        break;
                    }
                    return new OpcUaElementGridRow(
                            new UaDataWelratorElementNode(configurationObjectId,
                                CreateSoftwareUnitFolder(configurationObjectId), false),
                            browsableGrid,
                            new ServerClipboardRenderer(),
                            nodeType,
                            m_ServiceProvider);
                default:
                    return null;
            }
            return null;

        }

        /// <summary>
        /// Creates the root program block folder row.
        /// </summary>
        /// <param name="configurationObjectId">Id of configuration object.</param>
        /// <returns>Valid row, otherwise empty.</returns>
        private IElementNode CreateProgramBlockFolder(string configurationObjectId)
        {
            // Null when the domain logic or folder is unavailable; the folder must expose a core
            // object to be usable as the root node.
            IBrowsable folder = DomainLogic?.FindProgramBlockFolder();
            ICoreObject rootNode = folder?.GetService<ICoreObject>();
            if (rootNode == null)
            {
                return null;
            }
            // The display name is a resource key resolved against the server editor resources, so
            // the text follows the user interface language.
            return CreateElementNode(configurationObjectId, folder, rootNode, new MultiLanguageString(s_ProgramBlocks, typeof(Resources.ServerEditor)));
        }

        /// <summary>
        /// Creates the root technology object folder row.
        /// </summary>
        /// <param name="configurationObjectId">Id of configuration object.</param>
        /// <returns>Valid row, otherwise empty.</returns>
        private IElementNode CreateTechnologyObjectFolder(string configurationObjectId)
        {
            IBrowsable folder = DomainLogic?.FindTechnologyObjectsFolder();
            ICoreObject rootNode = folder?.GetService < ICoreObject > ();
            if (rootNode == null)
            {
                return null;
            }
            return CreateElementNode(configurationObjectId, folder, rootNode, new MultiLanguageString(s_TechnologyObject, typeof(Resources.ServerEditor)));
        }

        /// <summary>
        /// Creates the root software units folder row.
        /// </summary>
        /// <param name="configurationObjectId">Id of configuration object.</param>
        /// <returns>Valid row, otherwise empty.</returns>
        private IElementNode CreateSoftwareUnitFolder(string configurationObjectId)
        {
            IBrowsable folder = DomainLogic?.FindSoftwareUnitsFolder();
            ICoreObject rootNode = folder?.GetService < ICoreObject > ();
            if (rootNode == null)
            {
                return null;
            }
            return CreateElementNode(configurationObjectId, folder, rootNode, new MultiLanguageString(s_SoftwareUnitsFolder, typeof(Resources.ServerEditor)));
        }

        /// <summary>
        /// Creates the root plc tags folder row.
        /// </summary>
        /// <param name="configurationObjectId">Id of configuration object.</param>
        /// <returns>Valid row, otherwise empty.</returns>
        private IElementNode CreateTagTableFolder(string configurationObjectId)
        {
            IBrowsable folder = DomainLogic?.FindTagTablesFolder();
            ICoreObject rootNode = folder?.GetService < ICoreObject > ();
            if (rootNode == null)
            {
                return null;
            }
            return CreateElementNode(configurationObjectId, folder, rootNode, new MultiLanguageString(s_PlcTags, typeof(Resources.ServerEditor)));
        }

        /// <summary>
        /// Creates the tag subfolder.
        /// </summary>
        /// <param name="folder">Folder of element.</param>
        /// <param name="rootNode">Root node.</param>
        /// <param name="dataNode">Data node.</param>
        /// <param name="configId">ConfigId of device item.</param>
        /// <returns>Valid row, otherwise empty.</returns>
        private IElementNode CreateTagTableSubFolder(IBrowsable folder, ICoreObject rootNode, IBrowsable parent, IDataNode dataNode, IDataNode dataNodeParent, string configId)
        {
            // Tag sub folders, user constants and system constants differ only in resource name
            // and icon; all use the field service factory.
            return CreateElementNode(
                configId,
                folder,
                rootNode,
                parent,
                dataNode,
                dataNodeParent,
                m_ServiceFactory,
                new MultiLanguageString(s_TagSubfolder, typeof(Resources.ServerEditor)),
                new ImageResource(Resources.ServerEditor.ICO_PE_Tag));
        }

        /// <summary>
        /// Creates the user constants folder.
        /// </summary>
        /// <param name="folder">Folder of element.</param>
        /// <param name="rootNode">Root node.</param>
        /// <param name="dataNode">Data node.</param>
        /// <param name="configId">ConfigId of device item.</param>
        /// <returns>Valid row, otherwise empty.</returns>
        private IElementNode CreateTagTableUserConstants(IBrowsable folder, ICoreObject rootNode, IBrowsable parent, IDataNode dataNode, IDataNode dataNodeParent, string configId)
        {
            return CreateElementNode(
                configId,
                folder,
                rootNode,
                parent,
                dataNode,
                dataNodeParent,
                m_ServiceFactory,
                new MultiLanguageString(s_UserConstants, typeof(Resources.ServerEditor)),
                new ImageResource(Resources.ServerEditor.ICO_PE_Constant));
        }

        /// <summary>
        /// Creates the system constants folder.
        /// </summary>
        /// <param name="folder">Folder of element.</param>
        /// <param name="rootNode">Root node.</param>
        /// <param name="dataNode">Data node.</param>
        /// <param name="configId">ConfigId of device item.</param>
        /// <returns>Valid row, otherwise empty.</returns>
        private IElementNode CreateTagTableSystemConstants(IBrowsable folder, ICoreObject rootNode, IBrowsable parent, IDataNode dataNode, IDataNode dataNodeParent, string configId)
        {
            return CreateElementNode(
                configId,
                folder,
                rootNode,
                parent,
                dataNode,
                dataNodeParent,
                m_ServiceFactory,
                new MultiLanguageString(s_SystemConstants, typeof(Resources.ServerEditor)),
                new ImageResource(IconFromBitmap(Resources.ServerEditor.ICO_PE_TabViewSysConst_ico)));
        }
        /// <summary>
        /// Creates the element node.
        /// </summary>
        /// <param name="configurationObjectId">Id of configuration object.</param>
        /// <param name="folder">Element folder.</param>
        /// <param name="rootNode">Root node.</param>
        /// <param name="folderName">Display name of folder.</param>
        /// <returns>Valid row, otherwise empty.</returns>
        private IElementNode CreateElementNode(string configurationObjectId, IBrowsable folder, ICoreObject rootNode, MultiLanguageString folderName)
        {
            return ElementNodeFactory.Create(
                        folder,
                        rootNode,
                        configurationObjectId,
                        m_ServiceFactory,
                        folderName
                        );
        }
        /// <summary>
        /// Creates the element node.
        /// </summary>
        /// <param name="configurationObjectId">Id of configuration object.</param>
        /// <param name="folder">Element folder.</param>
        /// <param name="rootNode">Root node.</param>
        /// <param name="dataNode">Data node</param>
        /// <param name="folderName">Display name of folder.</param>
        /// <param name="serviceFactory">Service factory.</param>
        /// <param name="imageResource">Image for the row.</param>
        /// <returns>Valid row, otherwise empty.</returns>
        private IElementNode CreateElementNode(string configurationObjectId, IBrowsable folder, ICoreObject rootNode, IBrowsable parent, IDataNode dataNode, IDataNode dataNodeParent, IServiceFactory serviceFactory, MultiLanguageString folderName, ImageResource imageResource)
        {
            return ElementNodeFactory.Create(
                        folder,
                        rootNode,
                        parent,
                        serviceFactory,
                        folderName,
                        dataNode,
                        dataNodeParent,
                        configurationObjectId,
                        imageResource
                        );
        }

        /// <summary>
        /// Gets the domain logic.
        /// </summary>
        private IWelratorElementViewerDomainLogic DomainLogic => ((IServiceProvider)m_View)?.GetService(typeof(IWelratorElementViewerDomainLogic)) as IWelratorElementViewerDomainLogic;

        /// <summary>
        /// Gets the browsable grid of editor.
        /// </summary>
        private OpcUaElementsGrid BrowsableGrid => ((IServiceProvider)m_View)?.GetService(typeof(IBrowsable)) as OpcUaElementsGrid;

        /// <summary>
        /// Gets the ID of configuration object.
        /// </summary>
        private string ConfigurationObjectId => ((IServiceProvider)m_View)?.GetService(typeof(string)) as string;

        /// <summary>
        /// Gets the icon for <see cref="ImageResource"/>.
        /// </summary>
        /// <param name="resource">.ico/.png like resource.</param>
        private static System.Drawing.Icon IconFromBitmap(System.Drawing.Bitmap resource)
        {
            // A copy of the resource is made so that its icon handle is taken from a separate
            // bitmap; each call creates a new bitmap and icon handle.
            System.Drawing.Bitmap png = new System.Drawing.Bitmap(resource);
            return System.Drawing.Icon.FromHandle(png.GetHicon());
        }

        /// <summary>
        /// Gets the welrator data node.
        /// </summary>
        /// <param name="browsable">Browsable with <see cref="OpcUaElementGridRow"/> type.</param>
        private IDataNode DataNode(IBrowsable browsable) => (browsable as OpcUaElementGridRow)?.DataNode;
    }
}
