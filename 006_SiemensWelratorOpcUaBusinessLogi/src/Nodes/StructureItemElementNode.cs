/*
 * Adapts one IStructureItem to the element-node contract of CommonElementNode. It answers the base
 * class's classification queries, reports data-type names, array sizes, access level and display
 * text, and builds child nodes and interface list handlers. Every query reads the item through the
 * Node property, which yields null once the item is deleted or no longer resolvable, so nearly
 * every method tolerates a null node. Children come from ElementNodeFactory, and list-handler
 * entries are wrapped in UaDataWelratorElementNode. Instance data blocks take a separate path that
 * lists only their non-empty sections and adds virtual method folders.
 */
namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    using Siemens.Automation.Basics;
    using Siemens.Automation.Basics.Browsing;
    using Siemens.Automation.DomainServices.StructureProvider;
    using Siemens.Automation.DomainServices.StructureProvider.TypeSystem;
    using Siemens.Automation.ObjectFrame;
    using Siemens.Automation.ObjectFrame.Extensions;
    using Siemens.Welrator.Lang.Model;
    using Siemens.Welrator.PlcLanguages;
    using Siemens.Welrator.PlcLanguages.BlockLogic;
    using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
    using static Siemens.Welrator.OpcUa.Base.Types.UaVariable;
    using Siemens.Welrator.OpcUa.BusinessLogic.Services;
    using System.Collections.Generic;
    using System;
    using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
    using JetBrains.Annotations;
    using System.Text;
    using System.Linq;
    using Siemens.Automation.Utilities;

    /// <summary>
    /// Element node for a single structure item. Most of the folder, tag and section predicates are
    /// fixed to false, so only the data-type and block-kind queries vary with the wrapped item.
    /// </summary>
    internal class StructureItemElementNode : CommonElementNode
    {
        /// <summary>
        /// Passed on to every child node this one creates, and also used to fetch the parser and
        /// notification services.
        /// </summary>
        private readonly IServiceFactory m_ServiceFactory;
        /// <summary>
        /// Identifies the configuration this node belongs to. It is handed to children, list
        /// handlers and the notification service.
        /// </summary>
        private readonly string m_ConfigurationObjectId;
        /// <summary>
        /// Display text supplied only by the third constructor. When it is null, LocalData builds
        /// the text from the item's name instead.
        /// </summary>
        private readonly MultiLanguageString m_LocalData;
        /// <summary>
        /// Parent element. When it is a MemberElementNode, the input and output argument flags are
        /// taken from it rather than from this node's own fields.
        /// </summary>
        private readonly object m_ParentNode;
        /// <summary>
        /// Null when the node is built through the third constructor, which does not fetch this
        /// service.
        /// </summary>
        private readonly IStructureItemParserService m_ItemParserService;
        /// <summary>
        /// Computed once at construction from the item that was passed in. UpdateNode does not
        /// refresh it.
        /// </summary>
        private readonly string m_QuotedNamePath;
        /// <summary>
        /// The only mutable field. UpdateNode replaces it, and every access goes through Node so
        /// that a stale item is reported as null.
        /// </summary>
        private IStructureItem m_Node;
        /// <summary>
        /// Fallback flags used by IsInputArgument and IsOutputArgument when the parent is not a
        /// MemberElementNode. Only the first constructor can set them to true.
        /// </summary>
        private readonly bool m_IsInputArgument;
        private readonly bool m_IsOutputArgument;

        /// <summary>
        /// Prefix that the data-type name of a struct must carry before EvaluateIsUnion looks at
        /// its first child.
        /// </summary>
        private const string s_Union = "Union_";
        /// <summary>
        /// Removed, with a case-insensitive match, from the end of a name by BaseName, and only
        /// when this node counts as a method.
        /// </summary>
        private const string s_MethodSuffix = ".Method";

        /// <summary>
        /// ctor
        /// </summary>
        public StructureItemElementNode([NotNull] IStructureItem node, [NotNull] object parentNode, [NotNull] ICoreObject rootNode, [NotNull] string configurationObjectId, [NotNull] IServiceFactory serviceFactory, bool isInputSection, bool isOutputSection)
            : base(rootNode)
        {
            // This field must be assigned before RegisterCoreObject runs, because that method
            // reads the item through Node.
            m_Node = node;
            // Takes the comment text for the current locale of the configuration. The result stays
            // null when the item has no comment.
            m_Comment = node.Comment?[GetCurrentLocale(configurationObjectId, serviceFactory)];
            m_QuotedNamePath = node.GetQuotedNamePath();
            m_ServiceFactory = serviceFactory;
            m_ParentNode = parentNode;
            m_ConfigurationObjectId = configurationObjectId;
            m_ItemParserService = serviceFactory.GetService<IStructureItemParserService>();
            m_IsInputArgument = isInputSection;
            m_IsOutputArgument = isOutputSection;

            // Runs last so that the service factory, the configuration id and the item are all set
            // before the core objects are registered.
            RegisterCoreObject();
        }

        public StructureItemElementNode([NotNull] IStructureItem node, [NotNull] object parentNode, [NotNull] ICoreObject rootNode, [NotNull] string configurationObjectId, [NotNull] IServiceFactory serviceFactory)
            : base(rootNode)
        {
            m_Node = node;
            m_Comment = node.Comment?[GetCurrentLocale(configurationObjectId, serviceFactory)];
            m_QuotedNamePath = node.GetQuotedNamePath();
            m_ServiceFactory = serviceFactory;
            m_ParentNode = parentNode;
            m_ConfigurationObjectId = configurationObjectId;
            m_ItemParserService = serviceFactory.GetService<IStructureItemParserService>();
            m_IsInputArgument = false;
            m_IsOutputArgument = false;

            RegisterCoreObject();
        }

        public StructureItemElementNode([NotNull] IStructureItem node, [NotNull] ICoreObject rootNode, [NotNull] string configurationObjectId, [NotNull] IServiceFactory serviceFactory, [NotNull] MultiLanguageString localData)
            : base(rootNode)
        {
            m_Node = node;
            m_Comment = node.Comment?[GetCurrentLocale(configurationObjectId, serviceFactory)];
            m_QuotedNamePath = node.GetQuotedNamePath();
            m_ServiceFactory = serviceFactory;
            m_ConfigurationObjectId = configurationObjectId;
            // This overload does not set the parent node or the parser service, so argument flags
            // resolve to false and FindNode finds nothing.
            m_LocalData = localData;
            m_IsInputArgument = false;
            m_IsOutputArgument = false;

            RegisterCoreObject();
        }

        /// <summary>
        /// Get service
        /// </summary>
        protected override object GetService(Type serviceType)
        {
            // Browsability is taken from the item's core object, not from the structure item
            // itself. When the item is outdated or has no core object, the result is null.
            if (serviceType == typeof(IBrowsable))
            {
                return Node?.GetService<ICoreObject>()?.GetService<IBrowsable>();
            }
            if (serviceType == typeof(ICoreObject))
            {
                return Node?.GetService<ICoreObject>();
            }
            if (serviceType == typeof(IStructureItem))
            {
                return Node;
            }
            if (serviceType == typeof(IMember))
            {
                // Like the other branches, this returns null when the node is outdated.
                return Node?.GetService<IMember>();
            }
            // The factory is returned even when the item is outdated, because it does not depend
            // on the item.
            if (serviceType == typeof(IServiceFactory))
            {
                return m_ServiceFactory;
            }

            // Any other requested service type gets null.
            return null;
        }

        /// <summary>
        /// Is Udt ?
        /// </summary>
        protected override bool IsUdt()
        {
            return false;
        }

        /// <summary>
        /// Is Parameter
        /// </summary>
        protected override bool IsUaMethodInParameter()
        {
            return false;
        }

        /// <summary>
        /// Is Parameter
        /// </summary>
        protected override bool IsUaMethodOutParameter()
        {
            return false;
        }

        /// <summary>
        /// Is Software Unit
        /// </summary>
        protected override bool IsSoftwareUnit()
        {
            return false;
        }

        /// <summary>
        /// Is Software Units Folder
        /// </summary>
        protected override bool IsSoftwareUnitsFolder()
        {
            return false;
        }

        /// <summary>
        /// Is Program Block Folder
        /// </summary>
        protected override bool IsProgramBlockFolder()
        {
            return false;
        }

        /// <summary>
        /// Is Tag Folder
        /// </summary>
        protected override bool IsTagFolder()
        {
            return false;
        }

        /// <summary>
        /// Returns NONE when the item is outdated or has no root. It returns READWRITE only when
        /// both the root and the item are HMI-writable. Every other case gives READONLY.
        /// </summary>
        protected override AccessLevelT NodeAccessLevel()
        {
            // Node re-checks staleness on each read, so it is read once into a local.
            var node = Node;
            var root = node?.Root;
            if (root is null)
            {
                return AccessLevelT.NONE;
            }

            return root.IsHmiWritable() ?
                    node.IsHmiWritable() ? AccessLevelT.READWRITE : AccessLevelT.READONLY
                    : AccessLevelT.READONLY;
        }

        protected override string GetVirtualLocalData()
        {
            return LocalData().ToString();
        }

        /// <summary>
        /// Get the node object
        /// </summary>
        protected override object GetNode()
        {
            // Returns the raw field without the staleness check that the Node property performs.
            return m_Node;
        }

        /// <summary>
        /// Update the node
        /// </summary>
        protected override void UpdateNode(object item)
        {
            // Items that are not IStructureItem are ignored, and the current item is kept.
            if (!(item is IStructureItem node))
            {
                return;
            }

            m_Node = node;
        }

        protected override uint[] LidPath()
        {
            return Node?.LidPath();
        }

        protected override string CoreObjectId()
        {
            return Node?.GetCoreObject()?.Id.ToString();
        }

        protected override string SimaticDataType()
        {
            // The name is derived fresh from the current item on every call; see
            // WelratorDataTypeImpl.
            return m_WelratorDataTypeProperty;
        }

        protected override bool IsValid()
        {
            return IsValidImpl();
        }

        protected override bool IsUnion()
        {
            return EvaluateIsUnion();
        }

        /// <summary>
        /// Gives the element count for each dimension. For example, bounds [0..9] and [1..3]
        /// produce {10, 3}. Non-array types and outdated items give null.
        /// </summary>
        protected override uint[] ArrayDimensions()
        {
            var dataType = Node?.DataType;

            // A null data type skips this check and then gets null from the Array lookup that
            // follows.
            if (dataType != null && !dataType.IsArray)
            {
                return null;
            }

            IReadOnlyList<ArrayRankBound> arrayBounds = dataType?.Array?.Bounds;
            if (arrayBounds == null)
            {
                return null;
            }

            uint[] result = new uint[arrayBounds.Count];
            int index = 0;
            foreach (var bound in arrayBounds)
            {
                // Bounds are inclusive, so the count is upper minus lower plus one. For example,
                // -2..2 gives 5.
                result[index++] = (uint)(bound.Upper - bound.Lower + 1);
            }

            return result;
        }

        protected override bool IsVirtualMethodFolder()
        {
            return false;
        }

        protected override bool IsInOutArgument()
        {
            return false;
        }

        /// <summary>
        /// Is method section
        /// </summary>
        protected override bool IsMethodSection()
        {
            return false;
        }

        /// <summary>
        /// Is input section
        /// </summary>
        protected override bool IsInputArgumentSection()
        {
            return false;
        }

        /// <summary>
        /// Is output section
        /// </summary>
        protected override bool IsOutputArgumentSection()
        {
            return false;
        }

        /// <summary>
        /// Is input or output section
        /// </summary>
        protected override bool IsArgument()
        {
            return false;
        }

        /// <summary>
        /// Is input argument
        /// </summary>
        protected override bool IsInputArgument()
        {
            // Flags set on a MemberElementNode parent are read through its IElementNode interface,
            // so they override this node's own constructor flags.
            return m_ParentNode is MemberElementNode memberElementNode
                ? ((IElementNode)memberElementNode).IsInputArgument
                : m_IsInputArgument;
        }

        /// <summary>
        /// Is output argument
        /// </summary>
        protected override bool IsOutputArgument()
        {
            return m_ParentNode is MemberElementNode memberElementNode
                ? ((IElementNode)memberElementNode).IsOutputArgument
                : m_IsOutputArgument;
        }

        /// <summary>
        /// Is method
        /// </summary>
        protected override bool IsMethod()
        {
            // True only when the item's core object is an instance data block and its member view
            // reports a virtual method. A missing member view gives false.
            var core = Node?.GetService<ICoreObject>();

            bool isInstanceDb = core?.IsInstanceDb() ?? false;
            IMemberStructuralView dataView =
                core?.GetBlockInterfaceService<IMemberStructuralView>();
            if (dataView == null)
            {
                return false;
            }

            bool isVirtualMethod = IsVirtualMethod(dataView);

            return isInstanceDb && isVirtualMethod;
        }

        protected override string TrimmedNodeName()
        {
            return Node?.Name;
        }

        /// <summary>
        /// Is Datablock
        /// </summary>
        protected override bool IsDatablock()
        {
            var core = Node?.GetService<ICoreObject>();
            return core?.IsDatablock() ?? false;
        }

        /// <summary>
        /// Is TechnologyObject
        /// </summary>
        protected override bool IsTechnologyObject()
        {
            var core = Node?.GetService<ICoreObject>();
            return core?.IsTechnologyObject() ?? false;
        }

        /// <summary>
        /// Parent data node
        /// </summary>
        protected override IDataNode ParentDataNode()
        {
            return null;
        }

        ///<summary>
        /// Is tag constant ?
        /// </summary>
        protected override bool IsTagConstant()
        {
            return false;
        }

        ///<summary>
        /// Is PLC tag table ?
        /// </summary>
        protected override bool IsTagTable()
        {
            return false;
        }

        ///<summary>
        /// Is tag ?
        /// </summary>
        protected override bool IsTag()
        {
            return false;
        }

        /// <summary>
        /// Get icon
        /// </summary>
        protected override ImageResource GetIcon()
        {
            try
            {
                // First tries the browsable object of the item's core object. If that yields no
                // type info, it falls back to the item's own IBrowsable. Any exception gives no
                // icon.
                IBrowsable browsableVariable = GetService(typeof(IBrowsable)) as IBrowsable;
                IBrowsableTypeInfo browsableType = browsableVariable?.GetBrowsableType()
                    ?? Node?.GetService<IBrowsable>()?.GetBrowsableType();

                return browsableType?.GetIcon(browsableVariable);
            }
            catch (Exception)
            {
                return null;
            }
        }

        protected override string QuotedNamePath()
        {
            try
            {
                // Returns the path that was captured at construction, even when the item is
                // outdated.
                return m_QuotedNamePath;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Get browsable type info
        /// </summary>
        protected override IBrowsableTypeInfo BrowsableType()
        {
            // Built anew on each call, with this class as the type argument.
            return new BrowsableTypeInfo<StructureItemElementNode>(@"StructureItemElementNode");
        }

        protected override bool IsStruct()
        {
            var dataType = Node?.DataType;

            return dataType != null && dataType.IsStruct;
        }

        /// <summary>
        /// Is Array
        /// </summary>
        protected override bool IsArray()
        {
            var dataType = Node?.DataType;

            return dataType != null && dataType.IsArray;
        }

        /// <summary>
        /// Is Object
        /// </summary>
        protected override bool IsObject()
        {
            // Only data blocks and technology objects count as objects. Members inside them, which
            // have no core object, give false.
            var coreObject = Node?.GetService<ICoreObject>();
            if (coreObject == null)
            {
                return false;
            }

            if (coreObject.IsDatablock())
            {
                return true;
            }

            if (coreObject.IsTechnologyObject())
            {
                return true;
            }

            return false;
        }

        protected override string Value()
        {
            if (Node != null)
            {
                return Node.Value();
            }

            return string.Empty;
        }

        /// <summary>
        /// Elementary and string types are leaves that hold values. Structs and arrays do not count
        /// as variables.
        /// </summary>
        protected override bool IsVariable()
        {
            var node = Node;
            if (node == null)
            {
                return false;
            }

            return node.DataType.IsElementary || node.DataType.IsString;
        }

        protected override bool IsHmiAccessible()
        {
            IStructureItem item = Node;
            if (item == null)
            {
                return false;
            }

            return item.IsHmiAccessible();
        }

        protected override string GetRootFoldersName()
        {
            return m_RootNode?.GetName();
        }

        protected override object GetRootFolder()
        {
            return m_RootNode;
        }

        protected override object GetParent()
        {
            try
            {
                // Prefers the parent of the core object when the item has one. Otherwise it falls
                // back to the structure item's own parent. Exceptions give null.
                var node = Node;
                if (node == null)
                {
                    return null;
                }

                ICoreObject core = node.GetService<ICoreObject>();
                if (core != null)
                {
                    return core.GetParent();
                }

                return node.Parent;
            }
            catch (Exception)
            {
                return null;
            }
        }

        protected override MultiLanguageString LocalData()
        {
            try
            {
                // Explicit display text wins. Otherwise the name from GetName is cast to
                // MultiLanguageString, and a failure gives an empty string.
                return m_LocalData ?? (MultiLanguageString)GetName();
            }
            catch (Exception)
            {
                return (MultiLanguageString)string.Empty;
            }
        }

        protected override string DataBlockDataType()
        {
            try
            {
                var node = Node;
                if (node is null)
                {
                    return string.Empty;
                }

                // Only the returned data-type string is kept; the out value is discarded.
                // Exceptions give an empty string.
                var dataType = LocalDataValidatorService.GetStructureItemDataType(node, out _);

                return dataType;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        protected override string FolderType()
        {
            try
            {
                return Node?.Name;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        protected override IInterfaceListHandler CreateInterfaceListHandler()
        {
            // Instance data blocks list their sections, with virtual method folders among them.
            // All other items list their children.
            if (IsInstanceDb())
            {
                return CreateInterfaceListHandlerForIstanceDbImpl();
            }

            return CreateInterfaceListHandlerImpl();
        }

        protected override IInterfaceListHandler CreateInterfaceListHandler([NotNull] string[] validTypes)
        {
            // This overload always takes the filtered path. It does not route instance data blocks
            // or member-backed items separately.
            return CreateInterfaceListHandlerImpl(validTypes);
        }

        /// <summary>
        /// Returns null for an outdated item. An instance data block yields its non-empty sections.
        /// A member-backed item yields its members with sections flattened. Any other item maps its
        /// structure children through ElementNodeFactory.
        /// </summary>
        protected override IEnumerable<IElementNode> GetChildren()
        {
            if (Node is null)
            {
                return null;
            }

            if (IsInstanceDb())
            {
                return GetChildListForInstanceDbImpl();
            }

            if (Node.GetService<IMember>() != null)
            {
                return CreateChildrenFromMember();
            }

            // The null-conditional on Children gives null when the item has no child list, instead
            // of an empty list.
            return Node?.Children?
                .Select(node => ElementNodeFactory.Create(node, this, this.m_RootNode, m_ConfigurationObjectId, m_ServiceFactory))
                .ToList();
        }

        /// <summary>
        /// Outdated items, deleted items and non-array strings report no children, even when the
        /// item holds child entries. An array of strings can still report children.
        /// </summary>
        protected override bool HasChildren()
        {
            var node = Node;
            if (node is null)
            {
                return false;
            }

            if (node.IsDeleted())
            {
                return false;
            }

            var dataType = node.DataType;
            if (dataType is not null && dataType.IsString && !dataType.IsArray)
            {
                return false;
            }

            // Count > 0 on a null list compares null with 0, which is false, so a missing child
            // list means no children.
            return node.Children?.Count > 0;
        }

        protected override string GetFullName()
        {
            return Node?.GetType().FullName;
        }

        protected override Type GetElementType()
        {
            return Node?.GetType();
        }

        #region private methods

        /// <summary>
        /// Flattens sections by one level. A section member is replaced by its own children, and
        /// any other member is added directly. A section with no child list adds nothing.
        /// </summary>
        private IEnumerable<IElementNode> CreateChildrenFromMember()
        {
            IMemberList memberList = Node?.GetService<IMember>()?.Children;
            if (memberList == null)
            {
                return null;
            }

            List<IElementNode> listChildren = new List<IElementNode>();

            foreach (IMember member in memberList)
            {
                if (member.IsSection)
                {
                    IMemberList sectionChildren = member.Children;
                    if (sectionChildren != null)
                    {
                        foreach (var sectionChild in sectionChildren)
                        {
                            listChildren.Add(ElementNodeFactory.Create(sectionChild, this, m_RootNode, m_ConfigurationObjectId, m_ServiceFactory));
                        }
                    }
                    continue;
                }

                listChildren.Add(ElementNodeFactory.Create(member, this, m_RootNode, m_ConfigurationObjectId, m_ServiceFactory));
            }

            return listChildren;
        }

        /// <summary>
        /// The virtual method folder is wrapped in the same UaDataWelratorElementNode shell as
        /// ordinary list entries.
        /// </summary>
        private object CreateVirtualMethodNode(IMember item)
        {
            return new UaDataWelratorElementNode(m_ConfigurationObjectId, new VirtualMethodFolder(item, this, m_RootNode, m_ConfigurationObjectId, m_ServiceFactory));
        }

        private object CreateNode(object item)
        {
            // The item is passed to ElementNodeFactory unchanged, so the factory decides which
            // node type to build.
            return new UaDataWelratorElementNode(m_ConfigurationObjectId, ElementNodeFactory.Create(item, this, m_RootNode, m_ConfigurationObjectId, m_ServiceFactory));
        }

        /// <summary>
        /// For a data block or technology object, the block type and number are appended in
        /// brackets. For example, name "Motor", type "DB" and number "5" give "Motor [DB5]". Other
        /// items, and items without a core object, use the plain name. Exceptions give an empty
        /// string.
        /// </summary>
        private string GetName()
        {
            try
            {
                var node = Node;
                if (node == null)
                {
                    return string.Empty;
                }

                var core = node.GetCoreObject();
                if (core is null)
                {
                    return node.Name;
                }

                if (!(core.IsDatablock() || core.IsTechnologyObject()))
                {
                    return node.Name;
                }

                string number = core.DataBlockNumberAsString();
                string type = core.BlockTypeAsString();
                StringBuilder name = new StringBuilder();
                name.Append(node.Name);
                name.Append(" [");
                name.Append(type);
                name.Append(number);
                name.Append("]");

                return name.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Unlike CreateChildrenFromMember, sections are kept as nodes here rather than flattened.
        /// Sections with no children and members that are not sections are skipped. Null results
        /// from the factory are dropped.
        /// </summary>
        private IEnumerable<IElementNode> GetChildListForInstanceDbImpl()
        {
            var node = Node;
            if (node == null)
            {
                return null;
            }

            var core = node?.GetService<ICoreObject>();

            IMemberStructuralView dataView = core?.GetBlockInterfaceService<IMemberStructuralView>();
            if (dataView == null)
            {
                return null;
            }

            var _childList = new List<IElementNode>();

            foreach (IMember member in dataView.Children)
            {
                if (member.IsSection && member.ChildrenCount != 0)
                {
                    IElementNode _element = ElementNodeFactory.Create(member, this, m_RootNode, m_ConfigurationObjectId, m_ServiceFactory);
                    if (_element != null)
                    {
                        _childList.Add(_element);
                    }
                }
            }

            return _childList;
        }

        private static bool IsVirtualMethod(IMemberRoot dataView)
        {
            return VirtualMethod.HasVirtualMethod(dataView);
        }

        private static bool IsVirtualMethod(IMember member)
        {
            return VirtualMethod.IsVirtualMethod(member);
        }

        /// <summary>
        /// Falls back to the generic child listing when the instance data block has no member view.
        /// </summary>
        private IInterfaceListHandler CreateInterfaceListHandlerForIstanceDbImpl()
        {
            var node = Node;
            if (node == null)
            {
                return null;
            }

            var core = node.GetService<ICoreObject>();

            IMemberStructuralView dataView = core?.GetBlockInterfaceService<IMemberStructuralView>();
            if (dataView == null)
            {
                return CreateInterfaceListHandlerImpl();
            }

            WelratorElementsListHandler listHandler = new WelratorElementsListHandler(m_ConfigurationObjectId);
            foreach (IMember member in dataView.Children)
            {
                if (member.IsSection && member.ChildrenCount != 0)
                {
                    // A method section that holds a virtual method gets a folder entry, added with
                    // the extra argument 0. The section itself is still added below, so it
                    // produces two entries.
                    if (member.Section == Idents.Section.Method && IsVirtualMethod(member))
                    {
                        listHandler.AddNode(CreateVirtualMethodNode(member), 0);
                    }

                    object item = CreateNode(member);
                    if (item != null)
                    {
                        listHandler.AddNode(item);
                    }
                }
            }

            return listHandler;
        }

        /// <summary>
        /// A non-section member is added through its IStructureItem service. A section is flattened
        /// by one level, and each sub-member is added the same way. A null member, or a section
        /// with no child list, adds nothing.
        /// </summary>
        private void AddMember(IMember member, IInterfaceListHandler listHandler)
        {
            if (member == null)
            {
                return;
            }

            if (!member.IsSection)
            {
                listHandler.AddNode(CreateNode(member.GetService<IStructureItem>()));
                return;
            }

            var listMember = member.Children;
            if (listMember == null)
            {
                return;
            }

            foreach (var subMember in listMember)
            {
                listHandler.AddNode(CreateNode(subMember.GetService<IStructureItem>()));
            }
        }

        private IInterfaceListHandler CrateInterfaceListHandlerFromMemberImpl()
        {
            // Walks the child members of the item's member service, not its structure children.
            IMemberList listMember = Node?.GetService<IMember>()?.Children;

            if (listMember == null)
            {
                return null;
            }

            WelratorElementsListHandler listHandler = new WelratorElementsListHandler(m_ConfigurationObjectId);

            foreach (var member in listMember)
            {
                AddMember(member, listHandler);
            }

            return listHandler;
        }

        private IInterfaceListHandler CreateInterfaceListHandlerImpl()
        {
            // A structure child list must exist even when the member path is taken below. Without
            // one, the result is null.
            IReadOnlyList<IStructureItem> nodes = Node?.Children;

            if (nodes == null)
            {
                return null;
            }

            // A member-backed item is listed through its members, so sections are flattened the
            // same way as in AddMember.
            if (Node.GetService<IMember>() != null)
            {
                return CrateInterfaceListHandlerFromMemberImpl();
            }

            WelratorElementsListHandler listHandler = new WelratorElementsListHandler(m_ConfigurationObjectId);

            foreach (var node in nodes)
            {
                listHandler.AddNode(CreateNode(node));
            }

            return listHandler;
        }

        /// <summary>
        /// Lists only the structure children that IsValidType accepts for the given type names. An
        /// item without a child list gives null.
        /// </summary>
        private IInterfaceListHandler CreateInterfaceListHandlerImpl([NotNull] string[] validTypes)
        {
            IReadOnlyList<IStructureItem> nodes = Node?.Children;
            if (nodes == null)
            {
                return null;
            }

            WelratorElementsListHandler listHandler = new WelratorElementsListHandler(m_ConfigurationObjectId);

            foreach (var node in nodes)
            {
                if (IsValidType(validTypes, node))
                {
                    listHandler.AddNode(CreateNode(node));
                }
            }

            return listHandler;
        }

        private bool IsInstanceDb()
        {
            // The cheaper data-block check comes first, so other kinds of block never reach the
            // instance query.
            if (!IsDatablock())
            {
                return false;
            }

            var node = Node;
            if (node == null)
            {
                return false;
            }

            var core = node.GetService<ICoreObject>();

            return core?.IsInstanceDb() ?? false;
        }

        private IBlockService BlockService => m_ServiceFactory.GetService<IBlockService>();

        /// <summary>
        /// Recognised as a union only when the item is a valid struct whose type name starts with
        /// "Union_" and whose first child is named "Selector" with data type "UDInt". For example,
        /// a struct of type "Union_Motor" whose first child is Selector : UDInt gives true.
        /// </summary>
        private bool EvaluateIsUnion()
        {
            var node = Node;

            if (node is null)
            {
                return false;
            }

            if (IsValid() && IsStruct() && m_WelratorDataTypeProperty.StartsWith(s_Union) && node.Children != null && node.Children.Count > 0)
            {
                var firstChild = node.Children[0];
                if (firstChild.Name == "Selector" && WelratorDataTypeImpl(firstChild) == "UDInt")
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Recomputed on every read from the current item. It is an empty string when the item is
        /// outdated.
        /// </summary>
        private string m_WelratorDataTypeProperty => WelratorDataTypeImpl(Node);

        /// <summary>
        /// Checks are made in this order. An array whose element type has a CTS type gives the
        /// element's struct or CTS name. After that come an elementary CTS type, a string type
        /// name, and a struct name. An array whose element type has no CTS type falls through to
        /// the later checks on the array type itself. Anything else gives an empty string.
        /// </summary>
        private static string WelratorDataTypeImpl(IStructureItem node)
        {
            if (node?.DataType == null)
            {
                return string.Empty;
            }

            if (node.DataType.IsArray && node.DataType.Array.Type.HasCtsDataType)
            {
                if (!node.DataType.Array.Type.IsStruct)
                {
                    return node.DataType.Array.Type.CtsDataType.Name;
                }
                else
                {
                    return node.DataType.Array.Type.Struct.Name;
                }
            }
            else if (node.DataType.IsElementary && node.DataType.HasCtsDataType)
            {
                return node.DataType.CtsDataType.Name;
            }
            else if (node.DataType.IsString)
            {
                return node.DataType.String.Name;
            }
            else if (node.DataType.IsStruct)
            {
                return node.DataType.Struct.Name;
            }

            return string.Empty;
        }


        /// <summary>
        /// Struct, elementary, array and string types are the only ones treated as valid. An
        /// outdated item or a missing data type is invalid.
        /// </summary>
        private bool IsValidImpl()
        {
            return Node?.DataType != null &&
                        (Node.DataType.IsStruct ||
                        Node.DataType.IsElementary ||
                        Node.DataType.IsArray ||
                        Node.DataType.IsString);
        }

        /// <summary>
        /// Registers the root node with the notification service, and the item's core object too
        /// when it has one. The configuration id is set on the shared service before the objects
        /// are added. Without the service, nothing is registered.
        /// </summary>
        private void RegisterCoreObject()
        {
            IDatablockNotificationService notificationsService = m_ServiceFactory.GetService<IDatablockNotificationService>();
            if (notificationsService == null)
            {
                return;
            }
            notificationsService.ConfigurationObjectId = m_ConfigurationObjectId;
            notificationsService.AddObject(m_RootNode);

            ICoreObject core = Node?.GetCoreObject();
            if (core != null)
            {
                notificationsService.AddObject(core);
            }
        }

        /// <summary>
        /// Every read runs the staleness check again, which is why callers copy the value into a
        /// local.
        /// </summary>
        private IStructureItem Node => GetStructureItemNode();

        private IStructureItem GetStructureItemNode()
        {
            if (IsOutDated())
            {
                return null;
            }

            return m_Node;
        }

        /// <summary>
        /// Looks the item up again by its configuration id and its quoted name path. It returns
        /// null when the lookup fails or when no parser service was obtained.
        /// </summary>
        private IStructureItem FindNode()
        {
            IStructureItem _item = null;

            m_ItemParserService?.TryFindStructuredItemByService(m_ConfigurationObjectId, m_QuotedNamePath, ref _item);
            return _item;
        }

        /// <summary>
        /// Uses the IBrowsable deletion flag when the item offers it. Otherwise the item counts as
        /// outdated once it no longer provides an IStructureItem service.
        /// </summary>
        private bool IsOutDated()
        {
            IBrowsable browsable = m_Node.AccessService<IBrowsable>();
            if (browsable == null)
            {
                return m_Node.GetService<IStructureItem>() == null;
            }

            return browsable.IsDeleted;
        }

        private string BaseName(string itemToFind)
        {
            // The suffix is stripped only for non-empty names and only when IsMethod is true. For
            // example, "Run.Method" becomes "Run". Other names are returned unchanged.
            if (!string.IsNullOrEmpty(itemToFind) && IsMethod())
            {
                if (itemToFind.EndsWith(s_MethodSuffix, StringComparison.InvariantCultureIgnoreCase))
                {
                    itemToFind = itemToFind.Substring(0, itemToFind.Length - s_MethodSuffix.Length);
                }
            }
            return itemToFind;
        }

        #endregion private methods
    }
}
