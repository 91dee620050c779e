using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.Base.Types.UaData;
using static Siemens.Welrator.OpcUa.Base.Types.UaVariable;
using Siemens.Welrator.Evvaza.Basics;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    /// <summary>
    /// Wraps the node that stands for a whole server interface; its children come from one cached
    /// interface list handler rather than from the wrapped node.
    /// </summary>
    internal class UaDataWelratorEditorNode : IDataNode, IServiceProvider
    {
        #region private member variables

        private readonly ISimaticNode m_WelratorNode;
        private IInterfaceListHandler m_InterfaceListHandler;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UaDataWelratorEditorNode" /> class.
        /// </summary>
        /// <param name="configurationObjectId">The tags configuration object id.</param>
        /// <param name="elementNode">The element node.</param>
        /// <param name="opcUaService">The Opc UA server service.</param>
        public UaDataWelratorEditorNode([NotNull] string configurationObjectId, [NotNull]ISimaticNode elementNode,
            [NotNull] IOpcUaService opcUaService)
        {
            // Set before the list is read so the node already carries the id that the list lookup
            // uses.
            CorrespondingConfigurationObjectId = configurationObjectId;
            m_WelratorNode = elementNode;
            var serviceFactory = opcUaService.ServiceFactory;
            // Must run in the constructor: EvaluateChildren and CreateListHandler read
            // m_InterfaceListHandler with no null check.
            ReadWelratorInterface(serviceFactory, configurationObjectId);
            // The interface root always presents itself as an object; the other kind flags stay
            // false.
            IsObject = true;
        }

        #endregion

        #region IDataNode interface methods

        /// <summary>
        /// Returns an object that implements the service provider interface
        /// </summary>
        /// <param name="serviceType">The service type.</param>
        /// <returns>A service of the desired type</returns>
        public object GetService(Type serviceType)
        {
            // Only these five service types are answered; any other type yields null, so
            // GetService<T> also returns null for it.
            if (serviceType == typeof(IDataNode))
            {
                return this;
            }

            if (serviceType == typeof(IBrowsable))
            {
                return m_WelratorNode.GetService<IBrowsable>();
            }

            if (serviceType == typeof(ICoreObject))
            {
                return m_WelratorNode.GetService<ICoreObject>();
            }

            if (serviceType == typeof(IStructureItem))
            {
                return m_WelratorNode.GetService<IStructureItem>();
            }

            if (serviceType == typeof(IElementNode))
            {
                return m_WelratorNode;
            }
            return null;
        }

        /// <summary>
        /// Sets the property value.
        /// </summary>
        /// <param name="name">The attribute string.</param>
        /// <param name="value">The value of the attribute.</param>
        public void SetPropertyValue(string name, object value)
        {
            // Only these names are passed to the wrapped node; any other name is silently ignored.
            // Unlike the variant without command, this one also accepts NodeName.
            if (name.Equals("BrowseName") || name.Equals("NodeName") ||
                name.Equals("LocalData") ||
                name.Equals("DataBlockDataType") || name.Equals("Type")
                || name.Equals("NodeId"))
            {
                m_WelratorNode.SetPropertyValue(name, value);
            }
        }

        /// <summary>
        /// Sets the value of property without writing it to opc ua server.
        /// Used in initialization of a inactive node for directed browsing.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <param name="value">The updated property value.</param>
        public void SetPropteryValueWithoutCommand(string name, object value)
        {
            // Same filter as SetPropertyValue but without NodeName, so NodeName cannot be set
            // during directed-browsing initialization.
            if (name.Equals("BrowseName") || name.Equals("LocalData") || name.Equals("Type") ||
                name.Equals("DataBlockDataType") ||
                name.Equals("NodeId"))
            {
                m_WelratorNode.SetPropertyValue(name, value);
            }
        }

        /// <summary>
        /// Attribute Names
        /// </summary>
        /// <returns>attribute names and availability level</returns>
        public string[] AttributeStrings()
        {
            //needed to generate and Object in CMP_ServerReferenceBrowser to show the
            //GetProperty values (LocalData)
            return new[] { "NodeId", "BrowseName", "Type", "LocalData", "DataBlockDataType" };
        }

        /// <summary>
        /// Gets the property value.
        /// </summary>
        /// <param name="name">the attribute string</param>
        /// <returns> value of the attribute </returns>
        public string GetPropertyValue(string name)
        {
            // Type and DataBlockDataType both report NodeType(); NodeId is always empty here even
            // though the NodeId property can be set.
            switch (name)
            {
                case "NodeId":
                    return string.Empty;
                case "BrowseName":
                    return m_WelratorNode.BrowseName();
                case "NodeName":
                    return m_WelratorNode.NodeName();
                case "Type":
                    return m_WelratorNode.NodeType();
                case "LocalData":
                    return m_WelratorNode.LocalData();
                case "DataBlockDataType":
                    return m_WelratorNode.NodeType();
                // AccessLevel is not in AttributeStrings, so it is only returned when a caller
                // asks for it by name.
                case "AccessLevel":
                    return "- - -";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has children.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has children; otherwise, <c>false</c>.
        /// </value>
        public bool HasChildren => HasChildrenImpl();

        /// <summary>
        /// Evaluates the children.
        /// </summary>
        /// <returns>dataNodes at (datablock index, tags based on datablock index, ...)</returns>
        public virtual IEnumerable<IDataNode> EvaluateChildren()
        {
            // Items of the list that are not IDataNode come through as null entries rather than
            // being filtered out.
            return m_InterfaceListHandler.GetListNodes().Select(obj => obj as IDataNode);
        }

        /// <summary>
        /// Returns the same cached handler on every call, so all callers share one list instance.
        /// </summary>
        public IInterfaceListHandler CreateListHandler()
        {
            return CreateInterfaceListHandler();
        }

        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        /// <value>
        /// The parent.
        /// </value>
        public object Parent { get; set; }

        #endregion

        #region UaDataWelratorNode

        /// <summary>
        /// Gets the corresponding configuration object identifier.
        /// </summary>
        /// <value>
        /// The corresponding configuration object identifier.
        /// </value>
        public string CorrespondingConfigurationObjectId { get; set; }

        /// <summary>
        /// Returns an object that implements the service provider interface
        /// </summary>
        /// <typeparam name="T"> Implementing Class</typeparam>
        /// <returns>A service of the desired type</returns>
        public T GetService<T>() where T : class
        {
            return GetService(typeof(T)) as T;
        }

        /// <summary>
        /// Does this node support the Folder Type.
        /// </summary>
        public bool IsFolder { get; }

        /// <summary>
        /// Does this node support the Variable Type.
        /// </summary>
        public bool IsVariable { get; }

        /// <summary>
        /// Does this node support the Object Type.
        /// </summary>
        public bool IsObject { get; }

        /// <summary>
        /// Does this node support the Property Type.
        /// </summary>
        public bool IsProperty { get; }

        /// <summary>
        /// Does this nodes support the Method Type.
        /// </summary>
        public bool IsMethod { get; }

        /// <summary>
        /// Does this nodes support the ArgumentSection (virtual for Welrator interface)
        /// </summary>
        public bool IsArgument { get; }

        public bool IsInputArgument { get; set; }

        public bool IsOutputArgument { get; set; }

        public string NodeId { get; set; }

        public bool IsExpanded { get; set; }

        public IBrowsable Host { get; set; }

        /// <summary>
        /// True if the data type of the attribute can be changed by the user.
        /// False otherwise.
        /// </summary>
        public bool AllowsSettingLocalData { get; }

        /// <summary>
        /// Reads the welrator interface.
        /// </summary>
        /// <param name="serviceFactory"></param>
        /// <param name="configurationObjectId">The interface Node.</param>
        private void ReadWelratorInterface(IServiceFactory serviceFactory, string configurationObjectId)
        {
            // The factory service is told the configuration id before the list is looked up; the
            // null-conditional skips this when that service is absent.
            serviceFactory.GetService<IListNodeFactoryService>()?.SetConfigurationId(configurationObjectId);
            var serverInterfaceListNodeService = serviceFactory.GetService<IServerInterfaceListNodeService>();
            // Reuses an existing list for this id and creates an empty one only when none is
            // found, so each configuration id maps to one list.
            m_InterfaceListHandler = serverInterfaceListNodeService.TryFindSimaticList(configurationObjectId) ?? serverInterfaceListNodeService.TryCreateEmptySimaticList(configurationObjectId);
        }

        /// <summary>
        /// Always true so the interface root can be expanded even while its list is still empty.
        /// </summary>
        private bool HasChildrenImpl()
        {
            return true;
        }
        private IInterfaceListHandler CreateInterfaceListHandler()
        {
            //if always a new list id is produced, this will result in duplicated 
            //Welrator Nodes containing the same interface which in turn leads to 
            //performance issues e.g. in UaDataManagerNode.LoadDataNodesListAsync
            //Caching also ensures that we use the same interface
            return m_InterfaceListHandler;
        }

        #endregion
    }
}
