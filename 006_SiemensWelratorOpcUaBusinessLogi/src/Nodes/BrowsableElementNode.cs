/*
 * Wraps a browsable item from the automation object model as an element node, paired with a data
 * node and that data node's parent, which supply child information and list handlers. Most
 * classification queries return false, null or an empty string, so the node acts as a readable,
 * non-variable grouping entry. Of the classification queries, only IsMethod, IsDatablock and
 * IsTechnologyObject inspect the wrapped item, each by asking it for an ICoreObject service.
 * Parent and root-folder lookups branch on that same service, and the icon given to the
 * constructor feeds both the property container and the type info.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.Lang.PLInterface;
using UaVariable = Siemens.Welrator.OpcUa.Base.Types.UaVariable;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
	internal class BrowsableElementNode : CommonElementNode
	{
		/// <summary>
		/// rootNode goes to the base class, which uses it to answer IsDeleted. The other references
		/// are stored as given. imageResource is the one argument not marked NotNull, so it may be
		/// null.
		/// </summary>
		public BrowsableElementNode([NotNull] IBrowsable node, [NotNull] ICoreObject rootNode, [NotNull] IBrowsable parent, [NotNull] IDataNode dataNode, [NotNull] IDataNode dataNodeParent, [NotNull] IServiceFactory serviceFactory, [NotNull] MultiLanguageString localData, [NotNull] string configuraionObjectId, ImageResource imageResource)
			: base(rootNode)
		{
			m_Node = node;
			m_Parent = parent;
			m_DataNode = dataNode;
			m_LocalData = localData;
			m_ConfigurationObjectId = configuraionObjectId;
			m_ImageResource = imageResource;
			m_DataNodeParent = dataNodeParent;

			// The base constructor has already created this container and added its final-icon
			// adapter, so this write goes through that prepared container. A null icon is stored
			// as is.
			m_PropertyContainer["FinalIcon"].PropertyValue = imageResource;

		}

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

		protected override UaVariable.AccessLevelT NodeAccessLevel()
		{
			return UaVariable.AccessLevelT.Readable;
		}

		/// <summary>
		/// Takes the text from LocalData, so it is the stored multi-language string's ToString
		/// result.
		/// </summary>
		protected override string GetVirtualLocalData()
		{
			return LocalData().ToString();
		}

		protected override object GetNode()
		{
			return m_Node;
		}

		/// <summary>
		/// Does nothing, so the item wrapped at construction stays in place for the node's whole
		/// lifetime.
		/// </summary>
		protected override void UpdateNode(object item)
		{
		}

		protected override uint[] LidPath()
		{
			return null;
		}

		protected override string CoreObjectId()
		{
			return string.Empty;
		}

		protected override string SimaticDataType()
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

		protected override uint[] ArrayDimensions()
		{
			return null;
		}

		protected override bool IsVirtualMethodFolder()
		{
			return false;
		}

		protected override bool IsInOutArgument()
		{
			return false;
		}

		protected override bool IsMethodSection()
		{
			return false;
		}

		protected override bool IsInputArgumentSection()
		{
			return false;
		}

		protected override bool IsOutputArgumentSection()
		{
			return false;
		}

		protected override bool IsArgument()
		{
			return false;
		}

		protected override bool IsInputArgument()
		{
			return false;
		}

		protected override bool IsOutputArgument()
		{
			return false;
		}

		/// <summary>
		/// True only when the wrapped item exposes an ICoreObject that is an instance data block.
		/// An item without a core object never counts as a method.
		/// </summary>
		protected override bool IsMethod()
		{
			var coreObject = m_Node.GetService<ICoreObject>();
			if (coreObject == null)
			{
				return false;
			}
			if (coreObject.IsInstanceDb())
			{
				return true;
			}
			return false;
		}

		protected override string TrimmedNodeName()
		{
			return string.Empty;
		}

		/// <summary>
		/// Follows the same pattern as IsMethod, but tests the core object for a data block.
		/// </summary>
		protected override bool IsDatablock()
		{
			var coreObject = m_Node.GetService<ICoreObject>();
			if (coreObject == null)
			{
				return false;
			}
			if (coreObject.IsDatablock())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Follows the same pattern as IsMethod, but tests the core object for a technology object.
		/// </summary>
		protected override bool IsTechnologyObject()
		{
			var coreObject = m_Node.GetService<ICoreObject>();
			if (coreObject == null)
			{
				return false;
			}
			if (coreObject.IsTechnologyObject())
			{
				return true;
			}
			return false;
		}

		protected override IDataNode ParentDataNode()
		{
			return m_DataNodeParent;
		}

		protected override bool IsTagConstant()
		{
			return false;
		}

		protected override bool IsTagTable()
		{
			return false;
		}

		protected override bool IsTag()
		{
			return false;
		}

		protected override string QuotedNamePath()
		{
			return string.Empty;
		}

		/// <summary>
		/// Builds a new type info on every call. When no icon was stored, it falls back to the
		/// small client-interface icon from the resources.
		/// </summary>
		protected override IBrowsableTypeInfo BrowsableType()
		{
			if (m_ImageResource != null)
			{
				return new BrowsableTypeInfo<BrowsableElementNode>("BrowsableElementNode", m_ImageResource);
			}

			return new BrowsableTypeInfo<BrowsableElementNode>("BrowsableElementNode", new ImageResource(Resources.BusinessLogic.ICO_PE_OPC_UA_ClientInterface_Small));
		}

		/// <summary>
		/// Reads the icon through BrowsableType, so it gets the same fallback when the stored icon
		/// is null.
		/// </summary>
		protected override ImageResource GetIcon()
		{
			return BrowsableType().GetIcon(this);
		}

		protected override bool IsVariable()
		{
			return false;
		}

		protected override bool IsArray()
		{
			return false;
		}

		protected override bool IsStruct()
		{
			return false;
		}

		protected override bool IsObject()
		{
			return false;
		}

		protected override string Value()
		{
			return string.Empty;
		}

		protected override bool IsHmiAccessible()
		{
			return false;
		}

		/// <summary>
		/// For a core-object item, the parent comes from the core object model and can be null at
		/// the top. Otherwise the browsable parent passed to the constructor is returned.
		/// </summary>
		protected override object GetParent()
		{
			if (!IsCoreObject())
			{
				return m_Parent;
			}
			return m_Node?.GetService<ICoreObject>()?.GetParent();
		}

		/// <summary>
		/// Returns empty when GetRootFolder finds nothing. Otherwise it returns the folder's name
		/// as a core object.
		/// </summary>
		protected override string GetRootFoldersName()
		{
			var rootFolder = GetRootFolder();
			if (rootFolder == null)
			{
				return string.Empty;
			}
			return (rootFolder as ICoreObject).GetName();
		}

		/// <summary>
		/// Starts the climb at the parent, not at the item itself. It returns the first ancestor
		/// whose runtime type full name equals the folder implementation type. For example, in
		/// item, block, folder, project, it returns folder. Without a core object, or without such
		/// an ancestor, the result is null.
		/// </summary>
		protected override object GetRootFolder()
		{
			if (!IsCoreObject())
			{
				return null;
			}
			var current = (ICoreObject)GetParent();
			while (current != null)
			{
				if (CoreObjectTypes.FolderDataImplementation.Equals(current.GetType().FullName))
				{
					return current;
				}
				current = current.GetParent();
			}
			return null;
		}

		/// <summary>
		/// Resolves exactly three service types: the data node, the wrapped browsable and the
		/// property container. Any other type gives null. The base class routes
		/// IServiceProvider.GetService here.
		/// </summary>
		protected override object GetService(System.Type serviceType)
		{
			if (serviceType == typeof(IDataNode))
			{
				return m_DataNode;
			}
			if (serviceType == typeof(IBrowsable))
			{
				return m_Node;
			}
			if (serviceType == typeof(IPropertyContainer))
			{
				return m_PropertyContainer;
			}
			return null;
		}

		/// <summary>
		/// Returns a fixed string, which the base IsFolder compares with the folder implementation
		/// type name.
		/// </summary>
		protected override string GetFullName()
		{
			return "TagSubFolder";
		}

		protected override MultiLanguageString LocalData()
		{
			return m_LocalData;
		}

		protected override string DataBlockDataType()
		{
			return string.Empty;
		}

		/// <summary>
		/// Whether the node has children comes from the data node, not from GetChildren.
		/// </summary>
		protected override bool HasChildren()
		{
			return m_DataNode.HasChildren;
		}

		/// <summary>
		/// Returns null, the default for an interface type, so children are reached through the
		/// data node's list handlers instead.
		/// </summary>
		protected override IEnumerable<IElementNode> GetChildren()
		{
			return default(IEnumerable<IElementNode>);
		}

		protected override IInterfaceListHandler CreateInterfaceListHandler()
		{
			return m_DataNode.CreateListHandler();
		}

		/// <summary>
		/// validTypes is not used, so both overloads return a handler created by the data node in
		/// the same way.
		/// </summary>
		protected override IInterfaceListHandler CreateInterfaceListHandler(string[] validTypes)
		{
			return m_DataNode.CreateListHandler();
		}

		protected override string FolderType()
		{
			return null;
		}

		/// <summary>
		/// Returns the runtime type of the wrapped browsable object, not of this node.
		/// </summary>
		protected override System.Type GetElementType()
		{
			return m_Node.GetType();
		}

		/// <summary>
		/// Null-safe check that GetParent and GetRootFolder use to choose between the core-object
		/// path and the stored parent.
		/// </summary>
		private bool IsCoreObject()
		{
			return (null != m_Node?.GetService<ICoreObject>());
		}

		private readonly IDataNode m_DataNode;
		private readonly IDataNode m_DataNodeParent;
		private readonly IBrowsable m_Node;
		private readonly IBrowsable m_Parent;
		private readonly MultiLanguageString m_LocalData;
		private string m_ConfigurationObjectId;
		private readonly ImageResource m_ImageResource;
	}
}
