/*
 * Wraps a single block-interface member as an element node of the OPC UA tree, answering the base
 * class's kind, naming, data type, access level and child queries from the member and its
 * structure item. Most queries go through the Node property, which yields null once the member's
 * structure item is missing or reports deletion, so a stale wrapper answers false, null or empty;
 * sections are exempt from that check. Children are built through ElementNodeFactory with this
 * node as parent and the same root, configuration object id and service factory, either returned
 * directly or wrapped for a list handler. Union detection combines a data type name prefix with a
 * check of the first structure child.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using static Siemens.Welrator.OpcUa.Base.Types.UaVariable;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.DomainServices.StructureProvider.TypeSystem;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
    /// <summary>
    /// Kinds that are not taken from a member here (UDT, software unit, the folder kinds, virtual
    /// method folder, plain argument) are answered false unconditionally below.
    /// </summary>
    internal class MemberElementNode : CommonElementNode
    {
        /// <summary>
        /// The wrapped member; a few methods read it directly, but most go through Node so that
        /// deleted members are screened out.
        /// </summary>
        private readonly IMember m_Node;
        private readonly IServiceFactory m_ServiceFactory;
        /// <summary>
        /// Configuration object id handed to every child node and list handler and used for the
        /// value lookup.
        /// </summary>
        private readonly string m_ConfigurationObjectId;
        private readonly IStructureItem m_StructureItem;
        /// <summary>
        /// Raw local-data text, converted to MultiLanguageString on each LocalData call.
        /// </summary>
        private readonly string m_LocalData;
        /// <summary>
        /// Prefix a struct data type name must start with before the member is tested further as a
        /// union.
        /// </summary>
        private const string s_Union = @"Union_";
        /// <summary>
        /// Member names that mark the pre and post instances; IsUaMethodInParameter and
        /// IsUaMethodOutParameter compare the member name to these exactly.
        /// </summary>
        private const string s_OPC_UA_ServerMethodPre_Instance = @"OPC_UA_ServerMethodPre_Instance";
        private const string s_OPC_UA_ServerMethodPost_Instance = @"OPC_UA_ServerMethodPost_Instance";
        private object m_ParentNode;

        public MemberElementNode([NotNull] IMember member, [NotNull] object parentNode, [NotNull] ICoreObject rootNode, [NotNull] string configurationObjectId, [NotNull] IServiceFactory serviceFactory, string localData)
        : base(rootNode)
        {
            // m_Comment is a base-class field, set once here from the member's comment.
            m_Comment = member.Comment;
            m_Node = member;
            m_ServiceFactory = serviceFactory;
            m_ConfigurationObjectId = configurationObjectId;
            m_LocalData = localData;
            m_ParentNode = parentNode;
            // Get the IStructureItem from the member
            m_StructureItem = member.GetService(typeof(IStructureItem)) as IStructureItem;
        }

        protected override object GetService(Type serviceType)
        {
            if (serviceType == typeof(IMember))
            {
                // Returns the wrapped member, so a caller asking for IMember gets the member itself.
                return m_Node;
            }
            if (serviceType == typeof(IStructureItem))
            {
                // Reads m_Node directly rather than Node, so this lookup is not screened by the
                // deleted-member check.
                return m_Node?.GetService(typeof(IStructureItem)) as IStructureItem;
            }
            return null;
        }

        protected override bool IsUdt()
        {
            return false;
        }

        protected override bool IsUaMethodInParameter()
        {
            // string.Equals(string) is ordinal and case-sensitive; a stale node gives false
            // through the ?? fallback.
            return Node?.Name.Equals(s_OPC_UA_ServerMethodPre_Instance) ?? false;
        }

        protected override bool IsUaMethodOutParameter()
        {
            return Node?.Name.Equals(s_OPC_UA_ServerMethodPost_Instance) ?? false;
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

        protected override AccessLevelT NodeAccessLevel()
        {
            // Node is null for a deleted member, so a stale node reports AccessLevelT.None just
            // like a member without a structure item.
            IStructureItem structureItem = Node?.GetStructureItem();
            if (structureItem == null)
            {
                return AccessLevelT.None;
            }
            // HMI-writable members map to ReadWrite; every other member with a structure item is
            // ReadOnly.
            return structureItem.IsHmiWritable() ? AccessLevelT.ReadWrite : AccessLevelT.ReadOnly;
        }

        protected override string GetVirtualLocalData()
        {
            // Round-trips the stored local data through MultiLanguageString and back to text.
            return LocalData()?.ToString();
        }

        protected override object GetNode()
        {
            return m_Node;
        }

        /// <summary>
        /// Empty body: m_Node is readonly and fixed at construction, so there is nothing to
        /// replace.
        /// </summary>
        protected override void UpdateNode(object item)
        {
        }

        protected override uint[] LidPath()
        {
            // Any exception from reading LidPath is caught and reported as null, the same answer a
            // stale node gives.
            try
            {
                return Node?.LidPath;
            }
            catch
            {
                return null;
            }
        }

        protected override string CoreObjectId()
        {
            IMember node = Node;
            if (node == null)
            {
                // A stale node gives the empty string, while a live node without structure item or
                // core object gives null through the ?. chain, so callers can see either.
                return string.Empty;
            }
            return node.GetStructureItem()?.GetCoreObject()?.Id.ToString();
        }

        protected override string SimaticDataType()
        {
            // The data type name is returned whenever one exists; with none, the empty
            // string is returned as it is.
            if (!string.IsNullOrEmpty(WelratorDataTypeProperty))
            {
                return WelratorDataTypeProperty;
            }
            return WelratorDataTypeProperty;
        }

        protected override bool IsValid()
        {
            return IsValidImpl();
        }

        protected override bool IsUnion()
        {
            return EvaluateIsUnion();
        }

        protected override uint[] ArrayDimensions()
        {
            // Null comes back for a stale node, a member without structure item or data type, a
            // non-array type, or missing bounds; only arrays with bounds get dimensions.
            if (Node == null)
            {
                return null;
            }

            IStructureItem structureItem = Node.HasStructureItem() ? Node.GetStructureItem() : null;
            
            if (structureItem == null)
            {
                return null;
            }
            if (structureItem.DataType == null)
            {
                return null;
            }

            if (!structureItem.DataType.IsArray)
            {
                return null;
            }
            IReadOnlyList<ArrayRankBound> bounds = structureItem.DataType?.Array?.Bounds;
            if (bounds == null)
            {
                return null;
            }
            var dimensions = new uint[bounds.Count];
            int i = 0;
            foreach (ArrayRankBound bound in bounds)
            {
                // Each rank's bounds are inclusive, so the length is Upper - Lower + 1: ranks 0..9
                // and 1..3 give {10, 3}.
                dimensions[i++] = (uint)(bound.Upper - bound.Lower + 1);
            }
            return dimensions;
        }

        protected override bool IsVirtualMethodFolder()
        {
            return false;
        }

        protected override bool IsInOutArgument()
        {
            // Comparing with == true turns the null from a stale node into false; the following
            // section checks work the same way.
            return Node?.IsInOutArgument() == true;
        }

        protected override bool IsMethodSection()
        {
            return Node?.IsMethodSection() == true;
        }

        protected override bool IsInputArgumentSection()
        {
            return Node?.IsInputArgumentSection() == true;
        }

        protected override bool IsOutputArgumentSection()
        {
            return Node?.IsOutputArgumentSection() == true;
        }

        protected override bool IsArgument()
        {
            return false;
        }

        protected override bool IsInputArgument()
        {
            // The Node null check runs first, so VirtualMethod is only asked about a live member.
            return Node != null && VirtualMethod.IsInputArgument(Node);
        }

        protected override bool IsOutputArgument()
        {
            return Node != null && VirtualMethod.IsOutputArgument(Node);
        }

        protected override bool IsMethod()
        {
            return Node != null && VirtualMethod.IsMethod(Node);
        }

        protected override string GetFullName()
        {
            return Node?.Name;
        }

        protected override MultiLanguageString LocalData()
        {
            // Explicit conversion from the stored string; GetVirtualLocalData goes through this.
            return (MultiLanguageString)m_LocalData;
        }

        protected override string DataBlockDataType()
        {
            return Node?.DataBlockType();
        }

        protected override string Value()
        {
            IMember node = Node;
            // The value is looked up for this node's configuration object; a stale node yields the
            // empty string.
            return node == null ? string.Empty : node.Value(m_ConfigurationObjectId);
        }

        protected override IEnumerable<IElementNode> GetChildren()
        {
            return GetChildrenImpl();
        }

        protected override IInterfaceListHandler CreateInterfaceListHandler()
        {
            // Uses m_Node directly, so this listing is not screened by the deleted-member check.
            IMemberList children = m_Node?.Children;
            if (children == null)
            {
                return null;
            }
            // Each child is wrapped as a UaDataWelratorElementNode built by ElementNodeFactory,
            // with this node as parent.
            WelratorElementsListHandler interfaceHandler = new WelratorElementsListHandler(m_ConfigurationObjectId);
            foreach (IMember member in children)
            {
                interfaceHandler.AddNode(CreateNode(member));
            }
            return interfaceHandler;
        }

        /// <summary>
        /// Produces the same list as the overload above: one wrapped child per member, in child
        /// order.
        /// </summary>
        protected override IInterfaceListHandler CreateInterfaceListHandler(string[] validTypes)
        {
            IMemberList children = m_Node?.Children;
            if (children == null)
            {
                return null;
            }
            WelratorElementsListHandler interfaceHandler = new WelratorElementsListHandler(m_ConfigurationObjectId);
            foreach (IMember member in children)
            {
                interfaceHandler.AddNode(CreateNode(member));
            }
            return interfaceHandler;
        }

        protected override ImageResource GetIcon()
        {
            // Falls back to the UDT element icon when the member supplies no icon of its own.
            return m_Node.GetIcon()
                   ?? new ImageResource(Resources.BusinessLogic.ICO_IECPL_ElementUDT);
        }

        protected override bool IsDatablock()
        {
            return m_Node.HasDataBlock();
        }

        protected override bool IsTechnologyObject()
        {
            return m_Node.IsTechnologyObject();
        }

        protected override string TrimmedNodeName()
        {
            return m_Node.Name;
        }

        protected override bool IsObject()
        {
            if (Node == null)
            {
                return false;
            }
            // Sections count as objects before the member's own kind is consulted; IsHmiAccessible
            // treats sections the same way.
            if (Node.IsSection)
            {
                return true;
            }

            return Node.IsObject();
        }

        protected override bool IsStruct()
        {
            return Node?.IsStruct() == true;
        }

        protected override bool IsArray()
        {
            return Node?.IsArray() == true;
        }

        protected override bool IsVariable()
        {
            return Node?.IsVariable() == true;
        }

        protected override bool IsTag()
        {
            return Node?.IsTag() == true;
        }

        protected override bool IsTagTable()
        {
            return Node?.IsTagTable() == true;
        }

        protected override bool IsTagConstant()
        {
            return Node?.IsTagConstant() == true;
        }

        protected override IDataNode ParentDataNode()
        {
            return null;
        }

        protected override string QuotedNamePath()
        {
            return Node?.QuotedNamePath();
        }

        protected override IBrowsableTypeInfo BrowsableType()
        {
            // A new type-info object is built on each call.
            return new BrowsableTypeInfo<MemberElementNode>(@"MemberElementNode", null);
        }

        protected override bool HasChildren()
        {
            // ChildrenCount on a null Node lifts to null, and null > 0 is false, so a stale node
            // has no children.
            return (Node)?.ChildrenCount > 0;
        }

        protected override object GetParent()
        {
            return Node?.Parent;
        }

        protected override object GetRootFolder()
        {
            return m_RootNode;
        }

        protected override string GetRootFoldersName()
        {
            return m_RootNode?.GetName();
        }

        protected override bool IsHmiAccessible()
        {
            if (Node == null)
            {
                return false;
            }
            if (Node.IsSection)
            {
                return true;
            }
            return Node.IsHmiAccessible;
        }

        protected override Type GetElementType()
        {
            return Node?.GetType();
        }

        protected override string FolderType()
        {
            return Node?.Name;
        }

        private object CreateNode(object item)
        {
            // List-handler children are the factory's element nodes wrapped in
            // UaDataWelratorElementNode with the same configuration object id; GetChildrenImpl
            // returns them unwrapped.
            return new UaDataWelratorElementNode(m_ConfigurationObjectId, ElementNodeFactory.Create(item, this, m_RootNode,  m_ConfigurationObjectId, m_ServiceFactory));
        }

        private IEnumerable<IElementNode> GetChildrenImpl()
        {
            // Returns null, not an empty list, when the node is stale or has no child list;
            // otherwise one element node per child member, in child order.
            IMemberList nodes = (Node)?.Children;
            if (nodes == null)
            {
                return null;
            }

            var elementNodes = new List<IElementNode>();
            foreach (IMember item in nodes)
            {
                IElementNode elementNode = ElementNodeFactory.Create(item, this, m_RootNode,  m_ConfigurationObjectId, m_ServiceFactory);
                elementNodes.Add(elementNode);
            }
            return elementNodes;
        }

        private bool EvaluateIsUnion()
        {
            if (Node == null)
                return false;

            if (!Node.HasStructureItem())
                return false;

            IStructureItem structureItem = Node.GetStructureItem();
            if (structureItem == null)
                return false;

            // A union is a valid struct member whose type name starts with Union_ and whose first
            // structure child is named Selector with CTS type UDInt; e.g. a struct type Union_Mode
            // whose first field is Selector : UDInt gives true, but with Selector as second field
            // gives false.
            if (IsValid() && IsStruct() && WelratorDataTypeProperty.StartsWith(s_Union))
            {
                if (structureItem.Children != null && structureItem.Children.Count > 0)
                {
                    IStructureItem firstChild = structureItem.Children[0];
                    if (firstChild.Name == @"Selector" && WelratorDataTypeImpl(firstChild) == @"UDInt")
                        return true;
                }
            }
            return false;
        }
        
        private string WelratorDataTypeProperty
        {
            get
            {
                return WelratorDataTypeImpl(m_Node?.GetStructureItem());
            }
        }

        /// <summary>
        /// Checks run in order: array element CTS type, elementary CTS type, string type, struct
        /// type; an array whose element has a CTS type therefore reports the element type name.
        /// </summary>
        private static string WelratorDataTypeImpl(IStructureItem node)
        {
            if (node?.DataType == null)
            {
                return string.Empty;
            }
            if (node.DataType.IsArray && node.DataType.Array.Type.HasCtsDataType)
            {
                return node.DataType.Array.Type.CtsDataType.Name;
            }
            if (node.DataType.IsElementary && node.DataType.HasCtsDataType)
            {
                return node.DataType.CtsDataType.Name;
            }
            if (node.DataType.IsString)
            {
                return node.DataType.String.Name;
            }
            if (node.DataType.IsStruct)
            {
                return node.DataType.Struct.Name;
            }
            // Types that match none of the cases above give an empty name, which callers read as
            // no Welrator type.
            return string.Empty;
        }

        /// <summary>
        /// Valid means live, with a structure item that carries a data type; EvaluateIsUnion
        /// reaches this rule through IsValid.
        /// </summary>
        private bool IsValidImpl()
        {
            if (Node == null)
            {
                return false;
            }
            if (!Node.HasStructureItem())
            {
                return false;
            }
            return m_Node.GetStructureItem()?.DataType != null;
        }

        /// <summary>
        /// Every access re-runs the deleted check, so a member removed while this wrapper lives
        /// makes it answer null from then on.
        /// </summary>
        private IMember Node => GetMemberNode();

        private IMember GetMemberNode()
        {
            if (IsOutDated())
            {
                return null;
            }
            return m_Node;
        }

        /// <summary>
        /// Outdated when there is no member, or, for non-section members, when the structure item
        /// is gone or its IBrowsable service is missing or flagged deleted; sections are never
        /// outdated.
        /// </summary>
        private bool IsOutDated()
        {
            if (m_Node == null)
            {
                return true;
            }
            if (m_Node.IsSection)
            {
                return false;
            }
            //Check if the IStructureItem is deleted
            IStructureItem structureItem = m_Node.GetService<IStructureItem>(); 
            return structureItem == null || IsNodeDeleted(structureItem);
        }

        private bool IsNodeDeleted(object node)
        {
            IBrowsable nodeAsBrowsable = node.AccessService<IBrowsable>();
            return nodeAsBrowsable == null || nodeAsBrowsable.IsDeleted;
        }
    }
}
