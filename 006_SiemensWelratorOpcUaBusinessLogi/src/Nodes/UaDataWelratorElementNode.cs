using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Opc.Ua;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices;
using Siemens.Welrator.OpcUa.Base.Types.UaData;
using static Siemens.Welrator.OpcUa.Base.Types.UaVariable;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    /// <summary>
    /// Wraps one element of the controller program (block, tag, folder, method, argument) as a
    /// browsable data node; most properties forward directly to the wrapped element node.
    /// </summary>
    internal class UaDataWelratorElementNode : IDataNode, IServiceProvider, IBrowsable
    {
        #region private member variables

        private readonly IElementNode m_ElementNode;
        private readonly IConfigurationObject m_ConfigurationObject;

        /// <summary>
        /// Maps a folder type to the child types listed when that folder is expanded; folder types
        /// not in this map get a null index.
        /// </summary>
        private readonly Dictionary<string, List<string>> m_FolderTypes =
            new Dictionary<string, List<string>>
            {
                {
                    CoreObjectTypes.ProgramBlocksFolder,
                    new List<string>
                        {
                            CoreObjectTypes.DataBlockDataImplementation, CoreObjectTypes.FolderDataImplementation,
                            CoreObjectTypes.FolderData
                        }
                },
                {
                    CoreObjectTypes.ProgramBlocksSubFolder,
                    new List<string> { CoreObjectTypes.DataBlockDataImplementation, CoreObjectTypes.FolderDataImplementation }
                },
                {
                    CoreObjectTypes.ProgramUnitFolder,
                    new List<string> { CoreObjectTypes.UnitDataImplementation }
                },
                {
                    CoreObjectTypes.UnitDataImplementation,
                    new List<string>
                        {
                            CoreObjectTypes.ProgramBlocksFolder, CoreObjectTypes.ControllerTagsFolder
                        }
                },
                {
                    CoreObjectTypes.ControllerTagsFolder,
                    new List<string>
                    {
                        CoreObjectTypes.TagTableDataImplementation
                    }
                }, {
                    CoreObjectTypes.TechnologicalParamFolder,
                    new List<string> { CoreObjectTypes.TechnologicalDataBlockDataImplementation }
                }
            };
        #endregion

        /// <summary>
        /// True if the data type of the attribute can be changed by the user.
        /// False otherwise.
        /// </summary>
        public bool AllowsSettingLocalData { get; } = true;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UaDataWelratorElementNode" /> class.
        /// </summary>
        /// <param name="configurationObjectId">The tags configuration object id.</param>
        /// <param name="elementNode">The element node.</param>
        /// <param name="isSubFolder">the folder is a subfolder</param>
        public UaDataWelratorElementNode([NotNull] string configurationObjectId, [NotNull]IElementNode elementNode, bool isSubFolder = false)
        {
            // Each instance gets a fresh NodeId, so two wrappers of the same element never share
            // an id.
            CorrespondingConfigurationObjectId = configurationObjectId;
            m_ElementNode = elementNode;
            WelratorNodeTypeStr = elementNode.DataBlockDataType();
            IsSubFolder = isSubFolder;
            Parent = m_ElementNode.GetParent();
            NodeId = Guid.NewGuid().ToString();

            // The configuration object is built from the element's service factory, so the element
            // must already supply IServiceFactory here.
            var serviceFactory = m_ElementNode.GetService<IServiceFactory>();
            m_ConfigurationObject = new ConfigurationObject(configurationObjectId, serviceFactory);
            // Only CommonElementNode supplies a comment; for other kinds Description stays null
            // until set.
            if (elementNode is CommonElementNode commonElementNode)
            {
                Description = commonElementNode.GetComment();
            }
        }
        #endregion

        #region UaDataWelratorElementNode

        /// <summary>
        /// The element node
        /// </summary>
        /// <value>
        /// The element node.
        /// </value>
        public IElementNode ElementNode
        {
            get
            {
                return m_ElementNode;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the element is a software unit.
        /// </summary>
        public bool IsProgramUnit => m_ElementNode.IsSoftwareUnit;

        /// <summary>
        /// Gets a value indicating whether the element is the software units folder.
        /// </summary>
        public bool IsProgramUnitFolder => m_ElementNode.IsSoftwareUnitsFolder;

        /// <summary>
        /// Gets a value indicating whether the element is a program block folder.
        /// </summary>
        public bool IsProgramblockFolder => m_ElementNode.IsProgramBlockFolder;

        /// <summary>
        /// Gets a value indicating whether the element is an input parameter of a method.
        /// </summary>
        public bool IsUaMethodInParameter => m_ElementNode.IsUaMethodInParameter;

        /// <summary>
        /// Gets a value indicating whether the element is an output parameter of a method.
        /// </summary>
        public bool IsUaMethodOutParameter => m_ElementNode.IsUaMethodOutParameter;

        /// <summary>
        /// Gets the corresponding welrator type.
        /// </summary>
        /// <value>
        /// The welrator node type.
        /// </value>
        public string WelratorNodeTypeStr { get; set; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string NodeName => m_ElementNode.VirtualLocalData();

        /// <summary>
        /// Gets the node access level.
        /// </summary>
        /// <value>
        /// The node access level.
        /// </value>
        public AccessLevelT NodeAccessLevel => m_ElementNode.NodeAccessLevel;

        /// <summary>
        /// Gets or sets the parent identifier.
        /// </summary>
        /// <value>
        /// The parent identifier.
        /// </value>
        public string ParentId { get; set; }
        /// <summary>
        /// Does the element have a valid data type
        /// Is true if the node is struct or a valid primitive type
        /// </summary>
        /// <value>
        /// The has valid data type.
        /// </value>
        public bool HasValidDataType { get; set; }
        /// <summary>
        /// Gets the value rank.
        /// </summary>
        /// <value>
        /// The value rank.
        /// -1 = Scalar
        /// >0 = Array, the number of array dimensions
        /// see https://reference.opcfoundation.org/Core/Part3/v105/docs/8.5
        /// </value>
        public int ValueRank
        {
            get
            {
                // Arrays report their dimension count, e.g. a two-dimensional array gives 2;
                // scalars give -1.
                if (m_ElementNode.IsArray)
                    return m_ElementNode.ArrayDimensions.Length;
                return -1;
            }
        }
        
        /// <summary>
        /// Gets the children.
        /// </summary>
        /// <value>
        /// The children.
        /// </value>
        public List<UaDataWelratorElementNode> Children => ChildrenImpl();

        /// <summary>
        /// Node is an Struct element containing several childnodes. 
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is struct; otherwise, <c>false</c>.
        /// </value>
        public bool IsStruct => m_ElementNode.IsStruct;

        /// <summary>
        /// Gets a value indicating whether this instance is array.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is array; otherwise, <c>false</c>.
        /// </value>
        public bool IsArray => m_ElementNode.IsArray;

        /// <summary>
        /// Gets the local data.
        /// </summary>
        /// <value>
        /// The local data.
        /// </value>
        public MultiLanguageString LocalData => m_ElementNode.LocalData();

        /// <summary>
        /// Gets the virtual local data.
        /// </summary>
        /// <value>
        /// The virtual local data.
        /// </value>
        public string VirtualLocalData => m_ElementNode.VirtualLocalData();
        /// <summary>
        /// Gets the type of the data block data.
        /// </summary>
        /// <value>
        /// The type of the data block data.
        /// </value>
        public string DataBlockDataType => m_ElementNode.DataBlockDataType();

        /// <summary>
        /// Gets the quoted name path.
        /// </summary>
        /// <value>
        /// The quoted name path.
        /// </value>
        public string QuotedNamePath
        {
            get
            {
                // Falls back to the trimmed name when the element has no quoted path, or an empty
                // one.
                if (!string.IsNullOrEmpty(m_ElementNode.QuotedNamePath))
                    return m_ElementNode.QuotedNamePath;
                return m_ElementNode.TrimmedNodeName;
            }
        }

        /// <summary>
        /// Gets the icon.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public ImageResource GetIcon => m_ElementNode.GetIcon();
        /// <summary>
        /// Gets the welrator type of this node .
        /// </summary>
        /// <value>
        /// The Welrator Datatype.
        /// </value>
        public string WelratorDataType => m_ElementNode.WelratorDataType;

        /// <summary>
        /// True if the element node exists and is accessible from HMI.
        /// </summary>
        public bool IsDbVisible()
        {
            return m_ElementNode != null && m_ElementNode.IsHmiAccessible();
        }

        /// <summary>
        /// True if the root folder of the element is the technological parameter folder.
        /// </summary>
        public bool IsTechnologyObjectFolder()
        {
            // Compares the root folder's name, not its type, against the technological parameter
            // folder constant; a root that is not an ICoreObject counts as false.
            var rootCoreObject = RootFolder as ICoreObject;
            var rootFolderName = rootCoreObject == null ? null : CoreObjectExtensions.GetName(rootCoreObject);
            if (rootFolderName != null && rootFolderName.Equals(CoreObjectTypes.TechnologicalParamFolder))
            {
                return true;
            }
            return false;
        }

        public bool IsVirtualMethodFolder => m_ElementNode.IsVirtualMethodFolder;

        public object RootFolder => m_ElementNode?.GetRootFolder();

        public bool IsCoreObject => m_ElementNode is CoreObjectElementNode;

        public bool IsStructuredElement => m_ElementNode is StructureItemElementNode;

        /// <summary>
        /// Gets the type of the element.
        /// </summary>
        public Type GetElementType()
        {
            return m_ElementNode?.GetElementype();
        }

        /// <summary>
        /// Gets the sub type of the underlying core object.
        /// </summary>
        public string GetSubType()
        {
            // Only core-object elements have a subtype; returns null if the core object cannot be
            // resolved and empty for all other elements.
            if (IsCoreObject)
            {
                var coreObject = GetService<ICoreObject>();
                if (coreObject == null)
                {
                    return null;
                }
                return OpcUaExtensions.GetSubType(coreObject);
            }
            return string.Empty;
        }

        /// <summary>
        /// Evaluates the kind of interface node this element represents.
        /// </summary>
        public WelratorInterfaceNodeTypes EvaluateNodeType()
        {
            // Core objects are sorted into tag table, unit or unit folder; the default tag table
            // is tested first because it is also a tag table.
            if (IsCoreObject)
            {
                var coreObject = GetService<ICoreObject>();
                if (ICoreObjectExtension.IsTagTable(coreObject))
                {
                    if (ICoreObjectExtension.IsDefaultTagTable(coreObject))
                    {
                        return WelratorInterfaceNodeTypes.DefaultTagTable;
                    }
                    return WelratorInterfaceNodeTypes.TagTable;
                }
                if (ICoreObjectExtension.IsProgramUnit(coreObject))
                {
                    return WelratorInterfaceNodeTypes.SoftwareUnits;
                }
                if (ICoreObjectExtension.IsProgramUnitFolder(coreObject))
                {
                    return WelratorInterfaceNodeTypes.SoftwareUnitsFolder;
                }
            }
            else
            {
                var structureItem = GetService<IStructureItem>();
                var coreObject = structureItem != null ? structureItem.GetService<ICoreObject>() : null;
                // Structure items without a core object are treated as elements of a user data
                // type.
                if (coreObject != null)
                {
                    var fullName = ICoreObjectExtension.GetFullName(coreObject);
                    if (string.IsNullOrEmpty(fullName))
                    {
                        return WelratorInterfaceNodeTypes.NotSpecified;
                    }
                    if (fullName.Equals(CoreObjectTypes.DataBlockDataImplementation))
                    {
                        return WelratorInterfaceNodeTypes.DatablockDataImplementation;
                    }
                    // A technology data block is only classified by its struct name when its data
                    // type is a struct; otherwise the result falls through to NotSpecified.
                    if (fullName.Equals(CoreObjectTypes.TechnologicalDataBlockDataImplementation) && structureItem.DataType.IsStruct)
                    {
                        return TechnologyObjects.GetNodeType(structureItem.DataType.Struct.Name);
                    }
                }
                else
                {
                    return WelratorInterfaceNodeTypes.UdtElement;
                }
            }
            return WelratorInterfaceNodeTypes.NotSpecified;
        }

        /// <summary>
        /// Returns an object that implements the service provider interface
        /// </summary>
        /// <param name="serviceType">The service type.</param>
        /// <returns>A service of the desired type</returns>
        public object GetService(Type serviceType)
        {
            // Besides the IDataNode services, this node also answers the service factory, its
            // configuration object, and string, which returns the configuration id.
            if (serviceType == typeof(IDataNode))
            {
                return this;
            }

            if (serviceType == typeof(IBrowsable))
            {
                return m_ElementNode.GetService<IBrowsable>();
            }

            if (serviceType == typeof(ICoreObject))
            {
                return m_ElementNode.GetService<ICoreObject>();
            }

            if (serviceType == typeof(IStructureItem))
            {
                return m_ElementNode.GetService<IStructureItem>();
            }

            if (serviceType == typeof(IElementNode))
            {
                return m_ElementNode;
            }

            if (serviceType == typeof(IServiceFactory))
            {
                return m_ElementNode.GetService<IServiceFactory>();
            }

            if (serviceType == typeof(IConfigurationObject))
            {
                return m_ConfigurationObject;
            }

            if (serviceType == typeof(string))
            {
                return CorrespondingConfigurationObjectId;
            }
            return null;
        }

        /// <summary>
        /// Adds the node.
        /// </summary>
        /// <param name="item">The item.</param>
        public void AddNode(object item)
        {
        }

        /// <summary>
        /// Removes the node.
        /// </summary>
        /// <param name="item">The item.</param>
        public void RemoveNode(object item)
        {
        }
        /// <summary>
        /// Updates the data type.
        /// </summary>
        public void UpdateDataType()
        {
            // Refreshes the cached type string, which is otherwise fixed at construction.
            WelratorNodeTypeStr = m_ElementNode?.DataBlockDataType();
        }

        /// <summary>
        /// Updates the node.
        /// </summary>
        /// <param name="item">The item.</param>
        public void UpdateNode(object item)
        {
            m_ElementNode.UpdateElementNode(item);
        }

        /// <summary>
        /// get the core object id uuid
        /// </summary>
        public string GetCoreObjectId()
        {
            return m_ElementNode.CoreObjectId;
        }

        /// <summary>
        /// trim the node name e.g. if datablocks are displayed
        /// </summary>
        public string TrimNodeName()
        {
            var nodeName = NodeName;
            if (string.IsNullOrEmpty(nodeName))
            {
                return string.Empty;
            }
            // Only data blocks and technology objects get the trimmed name; every other node keeps
            // its full name.
            if (!IsDatablock && !IsTechnologyObject)
            {
                return nodeName;
            }
            return m_ElementNode.TrimmedNodeName;
        }
        /// <summary>
        /// Attribute Names
        /// </summary>
        /// <returns>attribute names and availability level</returns>
        public string[] AttributeStrings()
        {
            //needed to generate and Object in UaBrowsingListService to show the
            //GetProperty values
            return new[] { "LocalData", "DataBlockDataType" };
        }

        /// <summary>
        /// Gets the attribute value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns> value of the attribute </returns>
        public MultiLanguageString GetMultiLanguageString(string name)
        {
            // Returns MultiLanguageString; the string cases rely on conversion from string, and
            // Accessible becomes "True" or "False".
            switch (name)
            {
                case "LocalData":

                    return m_ElementNode?.LocalData();
                case "DataBlockDataType":
                    return m_ElementNode?.DataBlockDataType();
                case "Value":
                    return m_ElementNode?.Value();
                case "Accessible":
                    return m_ElementNode?.IsHmiAccessible().ToString();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the property value.
        /// </summary>
        /// <param name="name">the attribute string</param>
        /// <returns> value of the attribute </returns>
        public string GetPropertyValue(string name)
        {
            // Null from the wrapped element, for example when it is absent, stays null rather than
            // becoming an empty string.
            return GetMultiLanguageString(name)?.ToString();
        }

        /// <summary>
        /// Sets the property value.
        /// </summary>
        /// <param name="name">the attribute string, i.e. the UaAttribute</param>
        /// <param name="value">the value of the attribute</param>
        public void SetPropertyValue(string name, object value)
        {
        }

        /// <summary>
        /// Sets the value of property without writing it to opc ua server.
        /// Used in initialization of a inactive node for directed browsing.
        /// </summary>
        /// <param name="name">the name of the property</param>
        /// <param name="value">the updated property value</param>
        public void SetPropteryValueWithoutCommand(string name, object value)
        {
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
        public IEnumerable<IDataNode> EvaluateChildren()
        {
            // Always null; children are reached through Children or the list handler, so callers
            // must not enumerate this result.
            return null;
        }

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
        public bool IsFolder => m_ElementNode.IsFolder;

        /// <summary>
        /// Does this node support the Variable Type.
        /// </summary>
        public bool IsVariable => m_ElementNode.IsVariable;

        /// <summary>
        /// Does this node support the Object Type.
        /// </summary>
        public bool IsObject => m_ElementNode.IsObject;
        
        /// <summary>
        /// Does this node support the Property Type.
        /// </summary>
        public bool IsProperty { get; }
        
        /// <summary>
        /// Does this nodes support the Method Type.
        /// </summary>
        public bool IsMethod => m_ElementNode.IsMethod;

        /// <summary>
        /// Does this nodes support the ArgumentSection (virtual for Welrator interface)
        /// </summary>
        public bool IsArgument => m_ElementNode.IsArgument;

        public bool IsInputArgument
        {
            get { return m_ElementNode.IsInputArgument; }
            // The setter is ignored; both argument flags are read from the element node.
            set { return; }
        }
        public bool IsOutputArgument
        {
            get { return m_ElementNode.IsOutputArgument; }
            set { return; }
        }
        public string NodeId { get; set; }

        public bool IsExpanded { get; set; }

        public IBrowsable Host { get; set; }

        public uint[] ArrayDimensions => m_ElementNode.ArrayDimensions;

        public bool IsValid => m_ElementNode.IsValid;

        public bool IsUnion => m_ElementNode.IsUnion;

        public uint[] LidPath => m_ElementNode.LidPath;

        /// <summary>
        /// Returns a list of children.
        /// </summary>
        /// <returns>list of children</returns>
        private List<UaDataWelratorElementNode> ChildrenImpl()
        {
            var children = m_ElementNode.GetChildren();
            if (children == null)
            {
                return new List<UaDataWelratorElementNode>();
            }

            // Children inherit this node's configuration id and are rebuilt on every access, each
            // with a fresh NodeId.
            return children.Select(child => new UaDataWelratorElementNode(CorrespondingConfigurationObjectId, child)).ToList();
        }

        /// <summary>
        /// True if the element node has children.
        /// </summary>
        private bool HasChildrenImpl()
        {
            return m_ElementNode.HasChildren();
        }
        private IInterfaceListHandler CreateInterfaceListHandler()
        {
            // Folders pass their child-type index so only those types are listed; the index may be
            // null for unmapped folder types.
            return IsFolder == true ? m_ElementNode.CreateInterfaceListHandler(FolderIndex) : m_ElementNode.CreateInterfaceListHandler();
        }

        /// <summary>
        /// Gets the folder index.
        /// </summary>
        private string[] GetFolderIndex()
        {
            // NodeFolderType is queried twice; both calls must return the same type for the lookup
            // to match.
            if (!m_FolderTypes.ContainsKey(NodeFolderType()))
            {
                return null;
            }

            return m_FolderTypes[NodeFolderType()].ToArray();
        }
        /// <summary>
        /// Folder Index.
        /// </summary>
        /// <value>
        /// The folder index.
        /// </value>
        private string[] FolderIndex => GetFolderIndex();

        private string NodeFolderType()
        {
            return m_ElementNode.FolderType();
        }
        public IBrowsableTypeInfo GetBrowsableType()
        {
            var typeInfo = new BrowsableTypeInfo<UaDataWelratorElementNode>("UaDataWelratorElementNode", new ImageResource(Siemens.Welrator.OpcUa.Resources.BusinessLogic.ICO_PE_OPC_UA_ClientInterface_Small));
            return typeInfo;
        }

        public IBrowsableCollection GetRelatedObjects(string[] relationNames, IBrowsingFilter filter,
            IBrowsingSorter sorter, string[] preloadAttributes, BrowsableCollectionBehavior collectionBehavior)
        {
            // A new handler is created on every call; list items that are not IBrowsable are
            // dropped.
            var dataNodes = CreateInterfaceListHandler().GetListNodes().OfType<IBrowsable>();
            var browsableCollection = new BrowsableCollection();
            foreach (var node in dataNodes)
            {
                browsableCollection.Add(node);
            }

            return browsableCollection;
        }

        public bool IsLink => false;

        public bool IsDeleted => false;

        public bool SupportsMultiRelationQuery => false;
        public bool IsTag => m_ElementNode.IsTag;
        public bool IsTagTable => m_ElementNode.IsTagTable;
        public bool IsTagConstant => m_ElementNode.IsTagConstant;
        /// <summary>
        /// Only set through the constructor argument; it is not derived from the element.
        /// </summary>
        public bool IsSubFolder { get; }
        public bool IsDatablock => m_ElementNode.IsDataBlock;
        public bool IsTechnologyObject => m_ElementNode.IsTechnologyObject;

        public bool IsInputArgumentSection => m_ElementNode.IsInputArgumentSection;
        public bool IsOutputArgumentSection => m_ElementNode.IsOutputArgumentSection;
        public bool IsInOutArgument => m_ElementNode.IsInOutArgument;
        public bool IsMethodSection => m_ElementNode.IsMethodSection;

        public IDataNode ParentDataNode => m_ElementNode.ParentDataNode;

        public string FullName => m_ElementNode.FullName;
        #endregion
    }
}
