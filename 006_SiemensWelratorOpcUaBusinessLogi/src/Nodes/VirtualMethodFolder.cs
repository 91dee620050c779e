using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Online;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using JetBrains.Annotations;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    /// <summary>
    /// Virtual folder for having the ability to browse the UA method parameters of an item
    /// </summary>
    internal class VirtualMethodFolder : CommonElementNode
    {
        #region Fields

        /// <summary>
        /// Siemens.Simatic.PlcLanguages.Public.BlockInterface.IMember
        /// </summary>
        private readonly IMember m_Node;

        /// <summary>
        /// The factory and configuration object id are passed unchanged to every child node this
        /// folder creates, so children resolve services and lists against the same client
        /// interface.
        /// </summary>
        private readonly IServiceFactory m_ServiceFactory;
        private readonly string m_ConfigurationObjectId;
        private readonly object m_ParentNode;

        private const string s_VirtualMethodFolder = "VirtualMethodFolder";

        /// <summary>
        /// Only members with exactly these names are offered as list entries; the match is ordinal
        /// and case-sensitive, so any other spelling is ignored.
        /// </summary>
        private const string s_UAMethodInParameters = "UAMethod_InParameters";
        private const string s_UAMethodOutParameters = "UAMethod_OutParameters";
        private const string s_Method = "Method";
        #endregion

        #region Constructors

        /// <summary>
        /// The folder holds no data of its own; it wraps the block member whose children are the
        /// method parameter sections.
        /// </summary>
        public VirtualMethodFolder([NotNull] IMember node, [NotNull] object parentNode, [NotNull] ICoreObject rootNode, [NotNull] string configurationObjectId, [NotNull] IServiceFactory serviceFactory) : base(rootNode)
        {
            m_Node = node;
            m_ServiceFactory = serviceFactory;
            m_ConfigurationObjectId = configurationObjectId;
            m_ParentNode = parentNode;
        }

        #endregion

        #region GetService

        /// <summary>
        /// Get the service out of the Tree node. In case of ServiceProvider, it will return serviceFactory.
        /// Otherwise, null.
        /// </summary>
        /// <param name="serviceType">The service type.</param>
        /// <returns>The queried Service.</returns>
        protected override object GetService(Type serviceType)
        {
            // Only the factory is exposed, and every other service type returns null, so callers
            // must handle a null result.
            if (serviceType == typeof(IServiceFactory))
            {
                return m_ServiceFactory;
            }
            return null;
        }
        #endregion

        #region Not Used

        protected override bool IsUdt()
        {
            return false;
        }

        protected override bool IsUaMethodInParameter()
        {
            return false;
        }

        protected override bool IsUaMethodOutParameter()
        {
            return false;
        }

        protected override bool IsSoftwareUnit()
        {
            return false;
        }

        protected override bool IsSoftwareUnitsFolder()
        {
            return false;
        }

        protected override bool IsProgramBlockFolder()
        {
            return false;
        }

        protected override bool IsTagFolder()
        {
            return false;
        }

        protected override OpcUa.Base.Types.UaVariable.AccessLevelT NodeAccessLevel()
        {
            return default(OpcUa.Base.Types.UaVariable.AccessLevelT);
        }

        protected override string GetVirtualLocalData()
        {
            // The parent is optional here; without an element parent or with an empty path the
            // local data falls back to "Method" alone.
            var parent = m_ParentNode as IElementNode;
            string parentPath = parent?.QuotedNamePath;
            if (!string.IsNullOrEmpty(parentPath))
            {
                // For example, a parent path of "Block" gives "\"Block\".Method", assuming
                // DoubleQuoteAPathname adds the quotes.
                return parentPath.DoubleQuoteAPathname() + "." + s_Method;
            }
            else
            {
                return s_Method;
            }
        }

        protected override object GetNode()
        {
            return m_Node;
        }

        protected override void UpdateNode(object item)
        {
        }
        #endregion

        #region common implementation

        protected override uint[] LidPath()
        {
            return null;
        }

        protected override string CoreObjectId()
        {
            return string.Empty;
        }

        protected override bool IsValid()
        {
            return true;
        }

        protected override bool IsUnion()
        {
            return false;
        }

        protected override string SimaticDataType()
        {
            return string.Empty;
        }

        protected override uint[] ArrayDimensions()
        {
            return null;
        }

        protected override bool IsVirtualMethodFolder()
        {
            return true;
        }

        protected override string GetFullName()
        {
            // Only a structure item parent supplies a name; any other parent type, or none, yields
            // "Method".
            IElementNode parent = m_ParentNode as StructureItemElementNode;
            if (parent != null)
            {
                return parent.TrimmedNodeName;
            }
            
            return s_Method;
        }

        protected override MultiLanguageString LocalData()
        {
            return (MultiLanguageString)s_Method;
        }

        protected override string DataBlockDataType()
        {
            return Resources.BusinessLogic.VirtualMethodFolder_DataType;
        }

        protected override string Value()
        {
            return string.Empty;
        }

        protected override IEnumerable<IElementNode> GetChildren()
        {
            return GetChildrenImpl();
        }

        protected override IInterfaceListHandler CreateInterfaceListHandler()
        {
            // The cast throws if the member is not a container, while a null member yields null
            // through the conditional access, and so does a container with no children.
            IMemberList children = ((IMemberContainer)m_Node)?.Children;
            if (children == null)
            {
                return null;
            }

            var listHandler = new WelratorElementsListHandler(m_ConfigurationObjectId);
            foreach (IMember node in children)
            {
                // Members without a name are skipped because they could not be matched to a
                // parameter section.
                if(string.IsNullOrEmpty(node.Name))
                    continue;

                // The input section is flagged as input only and the output section as output
                // only; the two checks are independent, so a name never sets both flags.
                if (node.Name.Equals(s_UAMethodInParameters))
                    listHandler.AddNode(CreateNode(node, true, false));
                if (node.Name.Equals(s_UAMethodOutParameters))
                    listHandler.AddNode(CreateNode(node, false, true));
            }

            return listHandler;
        }

        /// <summary>
        /// The valid types are not used, so this returns the same list as the overload without a
        /// filter.
        /// </summary>
        protected override IInterfaceListHandler CreateInterfaceListHandler(string[] validTypes)
        {
            IMemberList children = ((IMemberContainer)m_Node)?.Children;
            if (children == null)
            {
                return null;
            }

            var listHandler = new WelratorElementsListHandler(m_ConfigurationObjectId);
            foreach (IMember node in children)
            {
                if (string.IsNullOrEmpty(node.Name))
                    continue;

                if (node.Name.Equals(s_UAMethodInParameters))
                    listHandler.AddNode(CreateNode(node, true, false));
                if (node.Name.Equals(s_UAMethodOutParameters))
                    listHandler.AddNode(CreateNode(node, false, true));
            }
            return listHandler;
        }

        protected override ImageResource GetIcon()
        {
            // The same block icon is used here and in BrowsableType, so the folder looks alike in
            // the tree and in type lists.
            return new ImageResource(Resources.BusinessLogic.ICO_PE_ProgramBlockFB);
        }

        protected override bool IsDatablock()
        {
            return false;
        }

        protected override bool IsTechnologyObject()
        {
            return false;
        }

        protected override string TrimmedNodeName()
        {
            return s_Method;
        }

        protected override bool IsObject()
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the element of type Struct
        /// </summary>
        protected override bool IsStruct()
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the element of type array
        /// </summary>
        protected override bool IsArray()
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the element of type variable
        /// </summary>
        protected override bool IsVariable()
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the element of type method
        /// </summary>
        protected override bool IsMethod()
        {
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether the element of type tag
        /// </summary>
        protected override bool IsTag()
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the element of type tag table
        /// </summary>
        protected override bool IsTagTable()
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the element is a constant
        /// </summary>
        protected override bool IsTagConstant()
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the element is an input argument
        /// </summary>
        protected override bool IsInputArgument()
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the element is an output argument
        /// </summary>
        protected override bool IsOutputArgument()
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the element is an inout argument
        /// </summary>
        protected override bool IsInOutArgument()
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the element is an input argument section
        /// </summary>
        protected override bool IsInputArgumentSection()
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the element is an output argument section
        /// </summary>
        protected override bool IsOutputArgumentSection()
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the element is an Method section
        /// </summary>
        protected override bool IsMethodSection()
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the element is an argument
        /// </summary>
        protected override bool IsArgument()
        {
            return false;
        }

        protected override IDataNode ParentDataNode()
        {
            return null;
        }

        protected override string QuotedNamePath()
        {
            return string.Empty;
        }

        protected override IBrowsableTypeInfo BrowsableType()
        {
            return new BrowsableTypeInfo<BrowsableElementNode>(s_VirtualMethodFolder, new ImageResource(Resources.BusinessLogic.ICO_PE_ProgramBlockFB));
        }

        /// <summary>
        /// Always reports children without checking them, so the tree shows an expander even when
        /// the member has none.
        /// </summary>
        protected override bool HasChildren()
        {
            return true;
        }

        protected override object GetParent()
        {
            return m_ParentNode;
        }

        protected override object GetRootFolder()
        {
            return m_RootNode;
        }

        protected override string GetRootFoldersName()
        {
            return m_RootNode?.GetFullName();
        }
        
        /// <summary>
        /// Gets a boolean value indicating whether all children of the DataNode are accessible via HMI i.e OPC UA
        /// </summary>
        protected override bool IsHmiAccessible()
        {
            return true;
        }

        protected override Type GetElementType()
        {
            // This throws if the member is null, unlike the list handler path, which tolerates a
            // null member.
            return m_Node.GetType();
        }

        protected override string FolderType()
        {
            return string.Empty;
        }

        #endregion

        #region private Methods

        private object CreateNode(object item, bool isInputArgument, bool isOutputArgument)
        {
            // The in/out flags travel into the child proxy, which is then wrapped as a non-root UA
            // data node for the list.
            var childProxy = ElementNodeFactory.Create(item, this, m_RootNode, m_ConfigurationObjectId, m_ServiceFactory, isInputArgument, isOutputArgument);
            return new UaDataWelratorElementNode(m_ConfigurationObjectId, childProxy, false);
        }

        private IEnumerable<IElementNode> GetChildrenImpl()
        {
            // Unlike CreateInterfaceListHandler, this has no null guard on the member, and the
            // cast throws when it is not a container.
            IMemberList children = ((IMemberContainer)m_Node).Children;
            if (children == null)
            {
                return null;
            }

            var elements = new List<IElementNode>();
            foreach (IMember child in children)
            {
                // All children are exposed here, including unnamed ones and ones other than the
                // two parameter sections.
                var proxy = ElementNodeFactory.Create(child, this, m_RootNode, m_ConfigurationObjectId, m_ServiceFactory);
                elements.Add(proxy);
            }

            return elements;
        }
        #endregion
    }
}
