/*
 * Base for element nodes in the OPC UA node tree. Each subclass answers a long set of protected
 * abstract queries, and this class forwards every IElementNode and IServiceProvider member to the
 * matching query through explicit interface implementations. The class also acts as an IBrowsable:
 * it builds related-object collections from GetChildren and reports deletion through the root core
 * object given to the constructor. One property container per node, fitted with a final-icon
 * adapter at construction, holds published properties. Helper checks filter core objects by
 * runtime type name; folder nodes apply the filter, and other nodes accept everything.
 */
using JetBrains.Annotations;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.DataBinding;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Base.Types;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UaVariable = Siemens.Welrator.OpcUa.Base.Types.UaVariable;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
	abstract class CommonElementNode : IElementNode, IServiceProvider, IBrowsable
	{
		protected abstract bool IsSoftwareUnit();
		protected abstract bool IsSoftwareUnitsFolder();
		protected abstract bool IsUaMethodInParameter();
		protected abstract bool IsUaMethodOutParameter();
		protected abstract string GetVirtualLocalData();
		protected abstract object GetService(Type serviceType);
		protected abstract string GetFullName();
		protected abstract MultiLanguageString LocalData();
		protected abstract string FolderType();
		protected abstract string DataBlockDataType();
		protected abstract bool HasChildren();
		protected abstract object GetParent();
		protected abstract object GetRootFolder();
		protected abstract string GetRootFoldersName();
		protected abstract Type GetElementType();
		protected abstract bool IsHmiAccessible();
		protected abstract string Value();
		protected abstract IEnumerable<IElementNode> GetChildren();
		protected abstract IInterfaceListHandler CreateInterfaceListHandler();
		protected abstract IInterfaceListHandler CreateInterfaceListHandler(string[] validTypes);
		protected abstract bool IsObject();
		protected abstract bool IsStruct();
		protected abstract bool IsArray();
		protected abstract bool IsVariable();
		protected abstract bool IsMethod();
		protected abstract bool IsTag();
		protected abstract bool IsTagTable();
		protected abstract bool IsTagConstant();
		protected abstract bool IsInputArgument();
		protected abstract bool IsOutputArgument();
		protected abstract bool IsInOutArgument();
		protected abstract bool IsInputArgumentSection();
		protected abstract bool IsOutputArgumentSection();
		protected abstract bool IsMethodSection();
		protected abstract bool IsArgument();
		protected abstract bool IsVirtualMethodFolder();
		protected abstract IDataNode ParentDataNode();
		protected abstract string QuotedNamePath();
		protected abstract IBrowsableTypeInfo BrowsableType();
		protected abstract ImageResource GetIcon();
		protected abstract bool IsDatablock();
		protected abstract bool IsTechnologyObject();
		protected abstract bool IsProgramBlockFolder();
		protected abstract bool IsTagFolder();
		protected abstract string TrimmedNodeName();
		protected abstract uint[] ArrayDimensions();
		protected abstract bool IsUnion();
		protected abstract bool IsValid();
		protected abstract string SimaticDataType();
		protected abstract string CoreObjectId();
		protected abstract uint[] LidPath();
		protected abstract void UpdateNode(object item);
		protected abstract object GetNode();
		protected abstract UaVariable.AccessLevelT NodeAccessLevel();
		protected abstract bool IsUdt();

		/// <summary>
		/// rootNode may be null; IsDeletedImpl then reports the node as not deleted. Field
		/// initializers run before this body, so the cast sees the PropertyContainer created in the
		/// field declaration.
		/// </summary>
		protected CommonElementNode(ICoreObject rootNode)
		{
			m_RootNode = rootNode;
			((PropertyContainer)m_PropertyContainer).AddPropertyAdapter(new FinalIconPropertyAdapter(this));
		}

		/// <summary>
		/// All IServiceProvider and IElementNode members are explicit, so callers reach them only
		/// through the interface. Each one forwards to its protected counterpart, and derived
		/// classes change behaviour only by overriding those counterparts.
		/// </summary>
		object IServiceProvider.GetService(System.Type serviceType)
		{
			return GetService(serviceType);
		}

		object IElementNode.GetElementNode()
		{
			return GetNode();
		}

		void IElementNode.UpdateElementNode(object item)
		{
			UpdateNode(item);
		}

		string IElementNode.VirtualLocalData()
		{
			return GetVirtualLocalData();
		}

		string IElementNode.FullName
		{
			get
			{
				return GetFullName();
			}
		}

		string IElementNode.CoreObjectId
		{
			get
			{
				return CoreObjectId();
			}
		}

		string IElementNode.TrimmedNodeName
		{
			get
			{
				return TrimmedNodeName();
			}
		}

		IDataNode IElementNode.ParentDataNode
		{
			get
			{
				return ParentDataNode();
			}
		}

		bool IElementNode.IsSoftwareUnit
		{
			get
			{
				return IsSoftwareUnit();
			}
		}

		bool IElementNode.IsSoftwareUnitsFolder
		{
			get
			{
				return IsSoftwareUnitsFolder();
			}
		}

		bool IElementNode.IsUaMethodInParameter
		{
			get
			{
				return IsUaMethodInParameter();
			}
		}

		bool IElementNode.IsUaMethodOutParameter
		{
			get
			{
				return IsUaMethodOutParameter();
			}
		}

		bool IElementNode.IsVirtualMethodFolder
		{
			get
			{
				return IsVirtualMethodFolder();
			}
		}

		bool IElementNode.IsInOutArgument
		{
			get
			{
				return IsInOutArgument();
			}
		}

		bool IElementNode.IsMethodSection
		{
			get
			{
				return IsMethodSection();
			}
		}

		bool IElementNode.IsArgument
		{
			get
			{
				return IsArgument();
			}
		}

		bool IElementNode.IsInputArgumentSection
		{
			get
			{
				return IsInputArgumentSection();
			}
		}

		bool IElementNode.IsOutputArgumentSection
		{
			get
			{
				return IsOutputArgumentSection();
			}
		}

		bool IElementNode.IsInputArgument
		{
			get
			{
				return IsInputArgument();
			}
		}

		bool IElementNode.IsOutputArgument
		{
			get
			{
				return IsOutputArgument();
			}
		}

		bool IElementNode.IsMethod
		{
			get
			{
				return IsMethod();
			}
		}

		bool IElementNode.IsTechnologyObject
		{
			get
			{
				return IsTechnologyObject();
			}
		}

		bool IElementNode.IsDataBlock
		{
			get
			{
				// The interface's IsDataBlock is answered by IsDatablock, whose name differs only
				// in letter case.
				return IsDatablock();
			}
		}

		bool IElementNode.IsTagConstant
		{
			get
			{
				return IsTagConstant();
			}
		}

		bool IElementNode.IsTagTable
		{
			get
			{
				return IsTagTable();
			}
		}

		bool IElementNode.IsTag
		{
			get
			{
				return IsTag();
			}
		}

		string IElementNode.QuotedNamePath
		{
			get
			{
				return QuotedNamePath();
			}
		}

		bool IElementNode.IsVariable
		{
			get
			{
				return IsVariable();
			}
		}

		/// <summary>
		/// Unlike the other flags, IsFolder is not abstract; it is derived from GetFullName in this
		/// class.
		/// </summary>
		bool IElementNode.IsFolder
		{
			get
			{
				return IsFolder();
			}
		}

		bool IElementNode.IsUdt
		{
			get
			{
				return IsUdt();
			}
		}

		string IElementNode.Value()
		{
			return Value();
		}

		/// <summary>
		/// The interface's WelratorDataType is answered by the subclass's SimaticDataType.
		/// </summary>
		string IElementNode.WelratorDataType
		{
			get
			{
				return SimaticDataType();
			}
		}

		bool IElementNode.IsHmiAccessible()
		{
			return IsHmiAccessible();
		}

		object IElementNode.GetRootFolder()
		{
			return GetRootFolder();
		}

		string IElementNode.GetRootFoldersName()
		{
			return GetRootFoldersName();
		}

		object IElementNode.GetParent()
		{
			return GetParent();
		}

		MultiLanguageString IElementNode.LocalData()
		{
			return LocalData();
		}

		string IElementNode.DataBlockDataType()
		{
			return DataBlockDataType();
		}

		string IElementNode.FolderType()
		{
			return FolderType();
		}

		bool IElementNode.HasChildren()
		{
			return HasChildren();
		}

		IEnumerable<IElementNode> IElementNode.GetChildren()
		{
			return GetChildren();
		}

		IInterfaceListHandler IElementNode.CreateInterfaceListHandler()
		{
			return CreateInterfaceListHandler();
		}

		IInterfaceListHandler IElementNode.CreateInterfaceListHandler(string[] validTypes)
		{
			return CreateInterfaceListHandler(validTypes);
		}

		ImageResource IElementNode.GetIcon()
		{
			return GetIcon();
		}

		/// <summary>
		/// The interface member is named GetElementype and maps to GetElementType.
		/// </summary>
		System.Type IElementNode.GetElementype()
		{
			return GetElementType();
		}

		bool IElementNode.IsObject
		{
			get
			{
				return IsObject();
			}
		}

		bool IElementNode.IsStruct
		{
			get
			{
				return IsStruct();
			}
		}

		bool IElementNode.IsArray
		{
			get
			{
				return IsArray();
			}
		}

		bool IElementNode.IsUnion
		{
			get
			{
				return IsUnion();
			}
		}

		bool IElementNode.IsValid
		{
			get
			{
				return IsValid();
			}
		}

		uint[] IElementNode.ArrayDimensions
		{
			get
			{
				return ArrayDimensions();
			}
		}

		uint[] IElementNode.LidPath
		{
			get
			{
				return LidPath();
			}
		}

		UaVariable.AccessLevelT IElementNode.NodeAccessLevel
		{
			get
			{
				return NodeAccessLevel();
			}
		}

		bool IElementNode.IsProgramBlockFolder
		{
			get
			{
				return IsProgramBlockFolder();
			}
		}

		bool IElementNode.IsTagFolder
		{
			get
			{
				return IsTagFolder();
			}
		}

		/// <summary>
		/// Compares the name returned by GetFullName, not a runtime type, with the folder
		/// implementation type name.
		/// </summary>
		protected bool IsFolder()
		{
			return CoreObjectTypes.FolderDataImplementation.Equals(this.GetFullName());
		}

		/// <summary>
		/// A non-folder node accepts any item. For a folder, a structure item without a core object
		/// is rejected before the type test runs.
		/// </summary>
		protected bool IsValidType([NotNull]string[] validTypes, [NotNull]IStructureItem item)
		{
			if (!IsFolder())
			{
				return true;
			}

			ICoreObject coreObject = item.GetCoreObject();

			return coreObject != null && IsValidType(validTypes, coreObject);
		}

		/// <summary>
		/// For a folder, a core object whose data block has been deleted is rejected first. Next,
		/// its runtime type full name must equal one entry of validTypes, compared case-sensitively
		/// under the invariant culture. For example, with validTypes {A.Db}, a core object of type
		/// A.Db passes and one of type A.Fb fails. An empty array rejects everything.
		/// </summary>
		protected bool IsValidType([NotNull]string[] validTypes, [NotNull]ICoreObject coreObject)
		{
			if (!IsFolder())
			{
				return true;
			}
			if ((coreObject).HasDatablockBeenDeleted())
			{
				return false;
			}

			var coreObjectTypeFullName = coreObject.GetType().FullName;
			return validTypes.Any(validType => validType.Equals(coreObjectTypeFullName, StringComparison.InvariantCulture));
		}

		/// <summary>
		/// Uses the same type-name match as IsValidType, but without the folder shortcut or the
		/// deleted-data-block check, so it also applies to non-folder nodes.
		/// </summary>
		protected bool IsValidCoreObjectType([NotNull]string[] validTypes, [NotNull]ICoreObject coreObject)
		{
			return validTypes.Any(validType => validType.Equals(coreObject.GetType().FullName, StringComparison.InvariantCulture));
		}

		/// <summary>
		/// A node built without a root core object is never reported as deleted.
		/// </summary>
		protected bool IsDeletedImpl()
		{
			if (null == m_RootNode)
			{
				return false;
			}
			return m_RootNode.IsDeleted;
		}

		public string GetComment()
		{
			return m_Comment;
		}

		/// <summary>
		/// Looks up the configuration object by id through the project language service and returns
		/// that object's current culture. If the service or the object is missing, it falls back to
		/// a new CultureInfo built from the current UI culture's name.
		/// </summary>
		public CultureInfo GetCurrentLocale(string configurationObjectId, IServiceFactory serviceFactory)
		{
			var projectLanguageService = serviceFactory.GetService<IProjectLanguageService>();
			var device = projectLanguageService?.GetConfigObject(configurationObjectId);
			if (device != null)
			{
				return projectLanguageService?.GetCurrentCulture(device);
			}

			return new CultureInfo(CultureInfo.CurrentUICulture.TextInfo.CultureName);
		}

		public IBrowsableTypeInfo GetBrowsableType()
		{
			return BrowsableType();
		}

		/// <summary>
		/// The relation names, filter, sorter, preload attributes and behaviour arguments are all
		/// ignored. The collection holds, in order, each child from GetChildren that also
		/// implements IBrowsable; other children are dropped.
		/// </summary>
		public IBrowsableCollection GetRelatedObjects(string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, string[] preloadAttributes, BrowsableCollectionBehavior collectionBehavior)
		{
			var browsableCollection = new OpcUaBrowsableCollection();
			foreach (var child in GetChildren().OfType<IBrowsable>())
			{
				browsableCollection.Add(child);
			}
			return browsableCollection;
		}

		/// <summary>
		/// Fixed IBrowsable answers: the node is never a link and never supports multi-relation
		/// queries. IsDeleted follows the root node.
		/// </summary>
		public bool IsLink => false;
		public bool IsDeleted => IsDeletedImpl();
		public bool SupportsMultiRelationQuery => false;
		protected ICoreObject m_RootNode;
		/// <summary>
		/// GetComment returns this field as it stands.
		/// </summary>
		protected string m_Comment;
		/// <summary>
		/// Each node gets its own container here. The constructor adds the final-icon adapter to
		/// it, and BrowsableElementNode hands it out as the IPropertyContainer service.
		/// </summary>
		protected IPropertyContainer m_PropertyContainer = new PropertyContainer();
	}
}
