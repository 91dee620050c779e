using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;
using OpcUa.Itf.Interfaces.ClientExtension.ConsistencyCheckExtension;
using Siemens.Automation.DomainServices.NativeJavaScript;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza;
using Siemens.Welrator.Evvaza.Basics;
using Siemens.Welrator.Evvaza.Utilities;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes.UaInformation;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Base.Types;
using static Siemens.Welrator.OpcUa.Base.Types.UaVariable;
using Siemens.Welrator.OpcUa.Base.Builder;
using static Siemens.Welrator.OpcUa.Base.Builder.BuilderDefines;
using Siemens.Welrator.OpcUa.Resources;
using static Siemens.Welrator.OpcUa.Resources.BusinessLogic;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes {
	/// <summary>
	/// A node of the Simatic OpcUa server model
	/// </summary>
	internal sealed class UaDataSimaticNode : UaDataServerNode {
		#region Private members

		private readonly bool m_HasValidDataType;
		private readonly AccessLevelT m_AccessLevel;
		private readonly string m_Description;
		private readonly string m_NodeName;
		private readonly List<IDataNode> m_InternalList = new List<IDataNode>();
		private bool m_ListEvaluated;
		private readonly IWelratorNodeDataHandler m_NodeDataHandler;		
		private readonly  string s_Object = "Object";

		#endregion

		/// <summary>
		/// Gets if the node is a nested child
		/// </summary>
		internal bool IsNestedChild { get; private set; }

		#region Opc -node constructors

		/// <summary>
		/// Constructor of a copy of a node
		/// </summary>
		/// <param name="dataNode"></param>
		/// <param name="serviceFactory"></param>
		/// <param name="configurationObjectId"></param>
		/// <param name="children"></param>
		/// <param name="parent"></param>
		public UaDataSimaticNode(
			UaDataSimaticNode dataNode,
			[NotNull] IServiceFactory serviceFactory,
			[NotNull] string configurationObjectId,
			IEnumerable<UaDataNode> children,
			IDataNode parent) :
			base(dataNode, serviceFactory, configurationObjectId, parent) {

			var node = dataNode as UaDataSimaticNode;
			if (node == null)
				return;

			// Each copy field is read from the source node. The local path is reset to empty, so a
			// copied node has no mapping until it is set again. The children are copied before
			// Initialize runs.
			m_PathOfStructuredItem = node.LocalData;
			HasChildren = node.HasChildren;
			m_HasValidDataType = node.HasValidDataType;
			m_AccessLevel = node.NodeAccessLevel;
			m_Description = node.Description;
			m_NodeName = node.NodeName;
			m_LocalPathOfStructuredItem = string.Empty;
			m_NodeDataHandler = new SimaticNodeDataHandler(serviceFactory, configurationObjectId);

			// Copied children are given the source node, not this copy, as their parent.
			CopyChildren(children, dataNode);
			Initialize(node);
			ResolveNodeType();

		}


		/// <summary>
		/// Constructor of a copy of a node
		/// </summary>
		/// <param name="dataNode"></param>
		/// <param name="serviceFactory"></param>
		/// <param name="configurationObjectId"></param>
		/// <param name="parent"></param>
		public UaDataSimaticNode(UaDataSimaticNode dataNode,
			[NotNull] IServiceFactory serviceFactory,
			[NotNull] string configurationObjectId,
			IDataNode parent) :
			base(dataNode, serviceFactory, configurationObjectId, parent) {
			var node = dataNode as UaDataSimaticNode;
			if (node == null) {
				NodeInformation = UaNodeInformationFactory.Create(this);
				return;
			}

			m_PathOfStructuredItem = node.LocalData;
			HasChildren = node.HasChildren;
			m_HasValidDataType = node.HasValidDataType;
			m_AccessLevel = node.NodeAccessLevel;
			m_Description = node.Description;
			m_NodeName = node.NodeName;
			m_NodeDataHandler = new SimaticNodeDataHandler(serviceFactory, configurationObjectId);

			Initialize(node);
			// This copy shares the source's node information instead of rebuilding it with the
			// factory.
			NodeInformation = dataNode.NodeInformation;
			ResolveNodeType();
		}

		/// <summary>
		/// Constructor of a  node created from a graph definition 
		/// </summary>
		/// <param name="dataNode"></param>
		/// <param name="serviceFactory"></param>
		/// <param name="configurationObjectId"></param>
		/// <param name="parent"></param>
		/// <param name="isInputArgument"></param>
		/// <param name="isOutputArgument"></param>
		/// <param name="useOriginalNodeName"></param>
		/// <param name="isNestedChild"></param>
		/// <remarks>called by GraphCreation</remarks>
		public UaDataSimaticNode(
			IDataNode dataNode,
			[NotNull] IServiceFactory serviceFactory,
			[NotNull] string configurationObjectId,
			IDataNode parent, bool isInputArgument, bool isOutputArgument, bool useOriginalNodeName, bool isNestedChild) :
			base(dataNode, serviceFactory, configurationObjectId, parent) {
			var node = dataNode as UaDataWelratorElementNode;
			if (node == null)
				return;

			var parentNode = parent as UaDataWelratorElementNode;

			HasChildren = node.HasChildren;
			m_HasValidDataType = node.HasValidDataType;
			// Input and output arguments are not readable, as in Initialize; other nodes take the
			// source's level.
			m_AccessLevel = (isInputArgument | isOutputArgument) ? AccessLevelT.NODE_IS_NOT_READABLE : node.NodeAccessLevel;

			m_Description = node.Description;
			m_NodeName = node.NodeName;
			m_NodeDataHandler = new SimaticNodeDataHandler(serviceFactory, configurationObjectId);

			IsArgument = true;
			IsNestedChild = isNestedChild;

			// Input and output arguments always keep the original node name, even when
			// useOriginalNodeName is false. Note that m_NodeName must already be set at this
			// point, because Initialize reads it.
			Initialize(node, parentNode, isInputArgument, isOutputArgument, useOriginalNodeName | isInputArgument | isOutputArgument);
			NodeInformation = UaNodeInformationFactory.Create(this);
			ResolveNodeType();
		}

		/// <summary>
		/// Constructor of a  node created from a ds node definition 
		/// </summary>
		/// <remarks>called by UaSimaticNodeFactory </remarks>
		public UaDataSimaticNode(UaNodeSet uaNodeSet, string name, NodeId dataTypeId, int valueRank, [NotNull] IServiceFactory serviceFactory,
			[NotNull] string configurationObjectId, IDataNode parent) :
			base(uaNodeSet, null, serviceFactory, configurationObjectId, parent) {
			UaNodeSet = uaNodeSet;

			// A missing node set or data type id falls back to "-" for name and type and to a
			// non-structure with no children.
			var dataType = uaNodeSet?.Lookup(dataTypeId) as UaDataType;
			HasChildren = dataType?.IsStructure ?? false;

			Name = name ?? "-";
			BrowseName = Name;
			NodeType = dataType?.SimaticDisplayStr ?? "-";
			ValueRank = valueRank;

			IsValid = true;
			IsStruct = dataType?.IsStructure ?? false;
			IsInternalNode = true;
			IsArgument = true;
			IsVariable = true;
			IsNestedChild = true;

			var service = serviceFactory.GetService<IDataTypeNameResolver>();
			NodeType = service.ServerInterfaceResolve(NodeType);
			// SimaticDataType is resolved from the already resolved NodeType, so the resolver is
			// applied twice to the same value.
			WelratorDataType = service.ServerInterfaceResolve(NodeType);

			NodeInformation = UaNodeInformationFactory.Create(this);
			// The node information id is the data type id, which GetDataTypeId returns for data
			// type information when children are expanded.
			NodeInformation.Id = dataTypeId;
			if (NodeInformation is IUaDataTypeInformation uaDataType) {
				uaDataType.EncodingNodeId = dataType?.HasEncodingRef?.RefNodeId;				
			}
			ResolveNodeType();
		}

		/// <summary>
		/// Constructor of a editable node created from a graph definition 
		/// </summary>
		/// <param name="dataNode"></param>
		/// <param name="serviceFactory"></param>
		/// <param name="configurationObjectId"></param>
		/// <param name="parent"></param>
		/// <remarks>called by GraphCreation</remarks>
		public UaDataSimaticNode(IDataNode dataNode, [NotNull] IServiceFactory serviceFactory, [NotNull] string configurationObjectId, IDataNode parent) :
			base(dataNode, serviceFactory, configurationObjectId, parent) {
			var node = dataNode as UaDataWelratorElementNode;
			if (node == null)
				return;

			HasChildren = node.HasChildren;
			m_HasValidDataType = node.HasValidDataType;
			m_AccessLevel = node.NodeAccessLevel;
			m_Description = node.Description;
			m_NodeName = node.NodeName;
			m_NodeDataHandler = new SimaticNodeDataHandler(serviceFactory, configurationObjectId);

			Initialize(node);
			NodeInformation = UaNodeInformationFactory.Create(this);
			ResolveNodeType();
		}

		#endregion

		#region Uanode-constructors

		/// <summary>
		/// Constructor of a node created from a uaNodeSet definition 
		/// during a loading of a typeCollection from a library
		/// </summary>
		/// <param name="uaNodeSet"></param>
		/// <param name="uaInstance"></param>
		/// <param name="serviceFactory"></param>
		/// <param name="configurationObjectId"></param>
		/// <param name="parent"></param>
		public UaDataSimaticNode(UaNodeSet uaNodeSet, UaInstance uaInstance, [NotNull] IServiceFactory serviceFactory,
			[NotNull] string configurationObjectId, IDataNode parent) :
			base(uaNodeSet, uaInstance, serviceFactory, configurationObjectId, parent) {
			var node = uaInstance as UaVariable;
			// For argument variables, HasChildren is replaced by whether any arguments exist, and
			// any argument not named s_InputArguments counts as an output.
			HasChildren = uaInstance.HasChild;
			if (node != null) {
				if (node.IsArgument) {
					HasChildren = node.Arguments.Count > 0;
					bool isInputArgument = (string.CompareOrdinal(node.BrowseName.Name, s_InputArguments) == 0);
					IsInputArgument = isInputArgument;
					IsOutputArgument = !isInputArgument;
					WelratorDataType = "Argument";
				}
				else
					WelratorDataType = node.SimaticTypeDisplayStr;
				IsArray = node.IsArray;
				ValueRank = node.ValueRank;
				ArrayDimensions = node.ArrayDimensions?.ToArray();
				if (node.SimaticExtensionInformation != null) {
					// LocalData and m_LocalPathOfStructuredItem are only set when a Simatic
					// extension is present. The node type is overridden only when the extension
					// yields a non-empty type string.
					LocalData = m_LocalPathOfStructuredItem = node.GetLocalDataExtension().ExtensionData;
					if (!string.IsNullOrEmpty(WelratorNodeTypeStr))
						NodeType = WelratorNodeTypeStr;
				}
			}
			else {
				var method= UaInstance as UaMethod;
				if(method!=null)
					m_LocalPathOfStructuredItem = method?.GetLocalDataExtension()?.ExtensionData;

			}
			IsValid = true;

			m_NodeDataHandler = new SimaticNodeDataHandler(serviceFactory, configurationObjectId);

			NodeInformation = UaNodeInformationFactory.Create(this);

			ResolveNodeType();
		}

		/// <summary>
		/// Constructor of a node created from an Argument definition 
		/// </summary>
		/// <param name="uaNodeSet"></param>
		/// <param name="arg"></param>
		/// <param name="serviceFactory"></param>
		/// <param name="configurationObjectId"></param>
		/// <param name="parent"></param>
		/// <remarks>Called by NodeDataProvider when creating empty nodes</remarks>
		public UaDataSimaticNode(UaNodeSet uaNodeSet, Argument arg, [NotNull] IServiceFactory serviceFactory,
			[NotNull] string configurationObjectId, IDataNode parent) :
			base(uaNodeSet, null, serviceFactory, configurationObjectId,  parent) {
			UaNodeSet = uaNodeSet;
			var dataType = uaNodeSet?.Lookup(arg.DataTypeId) as UaDataType;
			HasChildren = dataType?.IsStructure ?? false;
			Name = arg.Name;
			BrowseName = arg.Name;
			NodeType = arg.SimaticTypeDisplayStr;
			Description = arg.Description;
			// Arguments built from an Argument definition always get ValueRank 1, whatever the
			// argument itself declares.
			ValueRank = 1;
			
			IsValid = true;
			IsInternalNode = true;
			IsArgument = true;

			var service = serviceFactory.GetService<IDataTypeNameResolver>();
			NodeType = service.ServerInterfaceResolve(NodeType);
			WelratorDataType = service.ServerInterfaceResolve(arg.SimaticTypeDisplayStr);
			m_NodeDataHandler = new SimaticNodeDataHandler(serviceFactory, configurationObjectId);
			NodeInformation = UaNodeInformationFactory.Create(arg, NodeType);
			ResolveNodeType();
		}

		public override object GetService(Type serviceType) {
			if (serviceType == typeof(IServiceFactory))
				return m_ServiceFactory;
			return base.GetService(serviceType);
		}

		/// <summary>
		/// In and out parameters of method calls can never take a local data mapping, whatever the
		/// base class allows.
		/// </summary>
		public override bool AllowsSettingLocalData => (base.AllowsSettingLocalData && !IsUaMethodInParameter && !IsUaMethodOutParameter);
		public override void SetLocalDataMapping(string value) {
			if (!AllowsSettingLocalData)
				return;
			// LocalData and m_LocalPathOfStructuredItem are kept equal, and the value is mirrored
			// into the node information only for the Variable and Method node classes.
			LocalData = m_LocalPathOfStructuredItem = value;
			if (NodeInformation.NodeClass == UaNodeClass.Variable) {
				((UaVariableInformation)NodeInformation).LocalData = value;
			}
			else if (NodeInformation.NodeClass == UaNodeClass.Method) {
				((UaMethodInformation)NodeInformation).LocalData = value;
			}
		}

		/// <summary>
		/// Calls the base Implementation with the same mehod name
		/// but refreshes the m_LocalPaththOfStructuredItem with the new content of m_PathOfStructuredItem.
		/// This has neede, because uaNode must be changed only on click on Synchronize button (i.e. EditingFinished);
		/// otherwise binding is lost
		/// </summary>
		/// <param name="oldDbName"></param>
		/// <param name="newDbName"></param>
		public override void ChangeDataBlock(string oldDbName, string newDbName) {
			base.ChangeDataBlock(oldDbName, newDbName);
			m_LocalPathOfStructuredItem = m_PathOfStructuredItem;
		}

		/// <summary>
		/// Calls the base Implementation with the same method name
		/// but refreshes the m_LocalPaththOfStructuredItem with the new content of m_PathOfStructuredItem.
		/// This has neede, because uaNode must be changed only on click on Synchronize button (i.e. EditingFinished);
		/// otherwise binding is lost.
		/// </summary>
		/// <param name="newDbName"></param>
		public override void ChangeDataBlock(string newDbName) {
			base.ChangeDataBlock(newDbName);
			m_LocalPathOfStructuredItem = m_PathOfStructuredItem;
		}

		/// <summary>
		/// Sets the local path with the new local path name and updates the normal path of the structured item
		/// but refreshes the m_LocalPathOfStructuredItem with the new content of m_PathOfStructuredItem.
		/// This has neede, because uaNode must be changed only on click on Synchronize button (i.e. EditingFinished);
		/// otherwise binding is lost.
		/// Should the local path name not exist then an exception is thrown
		/// </summary>
		/// <param name="newLocalPath"></param>
		/// <exception cref="ArgumentException"></exception>
		public override void ChangeLocalPath(string newLocalPath) {
			base.ChangeLocalPath(newLocalPath);
			m_LocalPathOfStructuredItem = m_PathOfStructuredItem;
		}

		/// <summary>
		/// Calls the base Implementation with the same method name
		/// but refreshes the m_LocalPaththOfStructuredItem with the new content of m_PathOfStructuredItem.
		/// This has neede, because uaNode must be changed only on click on Synchronize button (i.e. EditingFinished);
		/// otherwise binding is lost.
		/// </summary>
		/// <param name="oldLocalPath"></param>
		/// <param name="newLocalPath"></param>
		public override void UpdateLocalPath(string oldLocalPath, string newLocalPath) {
			base.UpdateLocalPath(oldLocalPath, newLocalPath);
			m_LocalPathOfStructuredItem = m_PathOfStructuredItem;
		}

		/// <summary>
		/// Sets the property value for the given attribute
		/// </summary>
		/// <param name="attribute"></param>
		/// <param name="value"></param>
		public override void SetPropertyValue(string attribute, object value) {
			switch (attribute) {
				case "BrowseName":
					NodeInformation.BrowseName = (string)value;
					
					break;
				case "NodeName":
					// The cast fails when UaNodeSet is not a UaNodeSet, while
					// GetPropertyLocalizedText uses 'as' and falls back to the invariant locale.
					// Setting and getting therefore behave differently for such nodes.
					AddLocalizedString(((UaNodeSet)UaNodeSet).DisplayLocale ?? "", NodeInformation.DisplayNames, (string)value);
					break;
				case "Description":
					AddLocalizedString(((UaNodeSet)UaNodeSet).DisplayLocale ?? "", NodeInformation.Descriptions, (string)value);
					break;
				case "AccessLevel":
					// Access level applies only to variables, structs, arrays and tags. For any
					// other node the value is ignored, but Notify below still runs.
					if (!IsVariable && !IsStruct && !IsArray && !IsTag)
						break;
					// NODE_IS_NOT_READABLE is the base value. Any string other than "RD/WR", "RD"
					// or "WR" leaves it unchanged, which still overwrites the previous access
					// level.
					AccessLevelT newAccessLevel = AccessLevelT.NODE_IS_NOT_READABLE;
					if (((string)value) == "RD/WR")
						newAccessLevel |= AccessLevelT.NODE_IS_CURRENT_READABLE_AND_WRITABLE;
					if (((string)value) == "RD")
						newAccessLevel |= AccessLevelT.NODE_IS_CURRENT_READABLE;
					if (((string)value) == "WR")
						newAccessLevel |= AccessLevelT.NODE_IS_CURRENT_WRITABLE;

					((UaVariableInformation)NodeInformation).AccessLevel = (uint)newAccessLevel;
					break;
				case "LocalData":
					SetLocalDataMapping(value as string);
					break;
			}
			// binding can be lost, if something is changes, so node must be set again
			m_NodeDataHandler?.Notify();
		}

		private string GetPropertyLocalizedText(List<LocalizedText> list) => GetLocalizedString((UaNodeSet as UaNodeSet)?.DisplayLocale ?? "", list)?.Text;

		private string GetPropertyBrowseName() {
			// Method arguments show their display name as the browse name. The display name is
			// used only when at least one exists; otherwise the raw BrowseName is returned.
			if (NodeInformation is UaVariableInformation uaVar &&
			    (uaVar.IsInputArgument || uaVar.IsOutputArgument)) {
				if (uaVar.DisplayNames.Count > 0) {
					return GetPropertyLocalizedText(NodeInformation.DisplayNames);
				}
			}
			return NodeInformation.BrowseName;
		}
		/// <summary>
		/// Gets the property value for the given attribute
		/// </summary>
		/// <param name="attribute"></param>
		/// <returns>the value of the attribute </returns>
		public override string GetPropertyValue(string attribute) {
			switch (attribute) {
				case "BrowseName":
					return GetPropertyBrowseName();
				case "NodeName":
					return GetPropertyLocalizedText(NodeInformation.DisplayNames);
				case "Description":
					return GetPropertyLocalizedText(NodeInformation.Descriptions);
				case "LocalData":
					// Objects never report a local data mapping, even when their node information
					// holds one.
					if (IsObject)
						return string.Empty;
					if (NodeInformation.NodeClass == UaNodeClass.Variable) {
						return ((UaVariableInformation)NodeInformation).LocalData?.ToString() ??
						       string.Empty;
					}
					else if (NodeInformation.NodeClass == UaNodeClass.Method) {
						return ((UaMethodInformation)NodeInformation).LocalData?.ToString() ??
						       string.Empty;
					}
					// A node class other than Variable or Method falls through to the base
					// implementation.
					break;
			}
			return base.GetPropertyValue(attribute);
		}

		protected override string EvaulateLocalData() {
			// With no local path, the base evaluation is used. Ordinary nodes return the local
			// path. Method arguments prefer m_PathOfStructuredItem and fall back to the local path
			// only when it is empty.
			if (string.IsNullOrEmpty(m_LocalPathOfStructuredItem))
				return base.EvaulateLocalData();
			if (!IsInputArgument && !IsOutputArgument)
				return m_LocalPathOfStructuredItem;
			//Method's argument
			if(!string.IsNullOrEmpty(m_PathOfStructuredItem))
				return m_PathOfStructuredItem;
			return m_LocalPathOfStructuredItem;

		}
		
		#endregion

		#region Methods override
		/// <summary>
		/// Checks if the node is consistent. 
		/// * if node is marked as not valid an appropriate error is added to the consistency check
		/// * if node has no valid dataType an appropriate error is added to the consistency check
		/// * if node has no access an error is added
		/// * if node has no mapping a warning is added
		/// * if node could not be found on the mapped device an error is added
		/// * if node could be found, but datatype is not matching an error is added
		/// </summary>
		/// <param name="target"></param>
		/// <param name="featureService"></param>
		/// <param name="opcUaModelState"></param>
		public override void ConsistencyCheck(ICoreObject target, IOpcUaFeatureService featureService, OpcUaModelState opcUaModelState) {
			// Error flags are cleared first, so an unmapped node, or one that cannot be mapped,
			// ends the check with no stale errors from a previous run.
			ClearErrorFlags();
			if (string.IsNullOrEmpty(m_LocalPathOfStructuredItem))
				return;
			if (!ValidateNodeCanBeMapped(target, featureService))
				return;
			if (m_LocalPathOfStructuredItem.Contains("GlobalUdtInstance"))
				System.Diagnostics.Debugger.Log(0,"cc","xx");
			// The structure lookup is tried first. The tag lookup runs only when no structure item
			// matched, so an element is never checked as both.
			IStructureItem element = FindStructureItemByServiceAndCheckDataType(m_LocalPathOfStructuredItem);
			CheckOpcUaAccessibleForMappedElements(element);
			if (element != null)
				return;
			FindTagAndCheckDataType(m_LocalPathOfStructuredItem);
		}

		protected override void EvaluateLocalDataImpl() {
		}

		#endregion
		#region Node properties

		/// <summary>
		/// Gets if the node has children
		/// </summary>
		[SuppressMessage("ReSharper", "BitwiseOperatorOnEnumWithoutFlags")]		
		public override bool HasChildren { get; }

		/// <summary>
		/// The getter syncs the stored id with the server instance's DisplayId each time it is
		/// read, so the value can change between reads.
		/// </summary>
		public override string NodeId {
			get {
				 if (UaServerInstance == null)
					return base.NodeId;
				string realId = UaServerInstance.DisplayId;

				if (string.CompareOrdinal(base.NodeId, realId) != 0)
					NodeId = realId;

				return base.NodeId;
			}
			set {
				// GUID-shaped ids are ignored, so a generated placeholder id never replaces a real
				// one. This holds both when the getter assigns DisplayId and for outside setters.
				if (Guid.TryParse(value, out var _))
					return;
				base.NodeId = value;
			}
		}

		private NodeId GetDataTypeId() {
			if (NodeInformation is IUaDataTypeInformation dataTypeInformation)
				return dataTypeInformation.Id;
			return (NodeInformation as IUaVariableInformation)?.DataTypeId;
		}
		#endregion

		#region Other properties

		/// <summary>
		/// Gets the children of a Node
		/// </summary>
		/// <returns></returns>
		public override IEnumerable<IDataNode> EvaluateChildren() {
			// Children are built only once. A non-empty list, whether filled by copying, by
			// AddNode/InsertNode or by an earlier call, is returned as it is, and m_ListEvaluated
			// stops an empty result from being rebuilt on every call.
			if (m_InternalList.Count > 0 || m_ListEvaluated)
				return m_InternalList;

			// The flag is set before the children are built, so an exception part way through
			// still leaves the list marked as evaluated.
			m_ListEvaluated = true;

			// Internal nodes take their children from the data type definition's fields. These
			// children get a null parent and are themselves internal nodes, so nested structures
			// expand one level per call.
			if (IsInternalNode && UaNodeSet is UaNodeSet && NodeInformation != null) {
				UaDataType d = (UaNodeSet as UaNodeSet)?.Lookup(GetDataTypeId()) as UaDataType;
				if (d?.Definition?.Fields != null)
					foreach (UaField f in d.Definition.Fields)
						AddNode(new UaDataSimaticNode((UaNodeSet) UaNodeSet, f.Name, f.DataTypeId,
							f.ValueRank, m_ServiceFactory, m_ConfigurationObjectId, null));
				return m_InternalList;
			}

			// Argument variables expand into one child per argument. Plain instance children are
			// considered only when neither of the branches above applied.
			if (UaInstance is UaVariable uaVariable && uaVariable.IsArgument && uaVariable.Arguments.Count > 0) {
				foreach (Argument arg in uaVariable.Arguments)
					AddNode(new UaDataSimaticNode(uaVariable.ParentNodeSet, arg, m_ServiceFactory, m_ConfigurationObjectId, this));
				return m_InternalList;
			}

			if (!(UaInstance is UaInstance uaInstance && uaInstance.HasChild))
				return m_InternalList;
			foreach (UaInstance instance in uaInstance.Children)
				AddNode(new UaDataSimaticNode(uaInstance.ParentNodeSet, instance, m_ServiceFactory, m_ConfigurationObjectId, this));
			return m_InternalList;
		}

        #endregion

		#region Used for attribute content
		/// <summary>
		/// A null copied name falls back to the base name. The description has no such fallback.
		/// </summary>
		protected override string ReadNodeName() { return m_NodeName ?? base.ReadNodeName();	}
		protected override string ReadDescription() { return m_Description; }
		protected override string ReadAccessLevel() {
			if (IsAccessLevelCurrentReadAndWrite())
				return "RD/WR";
			else if (IsAccessLevelCurrentRead())
				return "RD";
			else if (IsAccessLevelCurrentWrite())
				return "WR";
			// When this node's own access level grants neither read nor write, the level stored on
			// the UA instance is used.
			return ReadAccessLevelFromUaInstance();
		}

		#endregion
		protected override bool CheckIfDataTypeIsValid() => m_HasValidDataType;

		public void RecreateNodeInformation() {
			NodeInformation = UaNodeInformationFactory.Create(this);
			ResolveNodeType();
		}

		#region Methods required for moving nodes

		public void AddNode(IDataNode node) {
			m_InternalList.Add(node);
		}

		public void RemoveNode(IDataNode node) {
			m_InternalList.Remove(node);
		}

		public void InsertNode(int index, IDataNode node) {
			m_InternalList.Insert(index, node);
		}

		#endregion

		#region Only-used-for-model compatibility

		/// <summary>
		/// Gets or sets if this node is the in parameter of an UA method call
		/// </summary>
		public bool IsUaMethodInParameter { get; set; }

		/// <summary>
		/// Gets or sets if this node is the out parameter of an UA method call
		/// </summary>
		public bool IsUaMethodOutParameter { get; set; }

		/// <summary>
		/// Gets or sets if  node represents a programBlockFolder
		/// </summary>
		public bool IsProgramblockFolder { get; set; }

		/// <summary>
		/// Gets or sets if node represents a ProgramUnit
		/// </summary>
		public bool IsProgramUnit { get; set; }

		/// <summary>
		/// Gets or sets if node represents a ProgramUnitFolder
		/// </summary>
		public bool IsProgramUnitFolder { get; set; }

		/// <summary>
		/// Gets or sets if node represents a TagTable
		/// </summary>
		public bool IsTagTable { get; set; }

		/// <summary>
		/// Gets or sets if node represents a TagConstant
		/// </summary>
		public bool IsTagConstant { get; set; }

		/// <summary>
		/// Gets or sets if node represents a union
		/// </summary>
		public bool IsUnion { get; set; }

		/// <summary>
		/// Gets or sets the ConfigurationObject
		/// </summary>
		public IConfigurationObject ConfigurationObject { get; set; }

		#endregion

		#region OPC Initialization

		/// <summary>
		/// Initializes the instance based on a opc node
		/// </summary>
		/// <param name="node"></param>
		private void Initialize(UaDataSimaticNode node) {
			if (node == null)
				return;
			string nodeName = GetNodeName(node);
			NodeId = node.NodeId ?? string.Empty;
			NodeType = (node.IsObject ? s_Object : node.WelratorNodeTypeStr) ?? string.Empty;
			Description = node.Description;
			BrowseName = nodeName ?? string.Empty;
			NodeName = nodeName ?? string.Empty;
			NodeAccessLevel = node.NodeAccessLevel;
			Parent = node.Parent;
			IsObject = node.IsObject;
			IsFolder = node.IsFolder;
			IsMethod = node.IsMethod;
			IsArgument = node.IsArgument;
			IsInputArgument = node.IsInputArgument;
			IsOutputArgument = node.IsOutputArgument;
			IsProperty = node.IsProperty;
			IsVariable = node.IsVariable;
			ValueRank = node.ValueRank;
			IsTag = node.IsTag;
			IsTagTable = node.IsTagTable;
			IsTagConstant = node.IsTagConstant;
			IsStruct = EvaluateIfNodeIsStruct(node);
			IsArray = node.IsArray;
			ArrayDimensions = node.ArrayDimensions;
			IsValid = node.IsValid;
			IsUnion = node.IsUnion;
			IsProgramUnit = node.IsProgramUnit;
			IsProgramUnitFolder = node.IsProgramUnitFolder;
			IsProgramblockFolder = node.IsProgramblockFolder;
			IsUaMethodInParameter = node.IsUaMethodInParameter;
			IsUaMethodOutParameter = node.IsUaMethodOutParameter;
			WelratorDataType = node.WelratorDataType;
			ConfigurationObject = node.GetService<IConfigurationObject>();
			CorrespondingConfigurationObjectId = ConfigurationObjectId;
		}

		/// <summary>
		///  Initializes the instance based on a opc element node
		/// </summary>
		/// <param name="node"></param>
		/// <param name="parent"></param>
		/// <param name="isInputArgument"></param>
		/// <param name="isOutputArgument"></param>
		/// <param name="usOriginalNodeName"></param>
		private void Initialize(UaDataWelratorElementNode node, UaDataWelratorElementNode parent, bool isInputArgument, bool isOutputArgument, bool usOriginalNodeName) {
			if (node == null)
				return;
			string nodeName = GetNodeName(node, parent);
			if (usOriginalNodeName)
				nodeName = m_NodeName;
			NodeId = node.NodeId ?? string.Empty;
			Description = node.Description;
			BrowseName = nodeName ?? string.Empty;
			NodeName = nodeName ?? string.Empty;
			if (isInputArgument | isOutputArgument)
				NodeAccessLevel = AccessLevelT.NODE_IS_NOT_READABLE;
			else
				NodeAccessLevel = node.NodeAccessLevel;

			ParentNodeId = node.ParentId;
			Parent = node.Parent;
			IsObject = node.IsObject;
			IsFolder = node.IsFolder;
			IsMethod = node.IsMethod;
			IsArgument = node.IsArgument;
			IsProperty = node.IsProperty;
			IsVariable = node.IsVariable;
			IsTag = node.IsTag;
			IsTagTable = node.IsTagTable;
			IsTagConstant = node.IsTagConstant;
			IsStruct = EvaluateIfNodeIsStruct(node);
			IsArray = node.IsArray;
			ArrayDimensions = node.ArrayDimensions;
			IsValid = node.IsValid;
			IsUnion = node.IsUnion;
			IsProgramUnit = node.IsProgramUnit;
			IsProgramUnitFolder = node.IsProgramUnitFolder;
			IsProgramblockFolder = node.IsProgramblockFolder;
			IsUaMethodInParameter = node.IsUaMethodInParameter;
			IsUaMethodOutParameter = node.IsUaMethodOutParameter;
			IsInputArgument = isInputArgument;
			IsOutputArgument = isOutputArgument;
			if (IsInputArgument || IsOutputArgument) {
				// Arguments directly under a method are shown as an array of Argument. Nested
				// argument members keep their own type and rank.
				if (parent.IsMethod) {
					WelratorDataType = "Argument";
					ValueRank = 1;
					NodeType = "Array of Argument";
				}
				else {
					ValueRank = node.ValueRank;
					NodeType = EvaluateNodeTypeForArguments(node);
					// A "Struct" Simatic type, compared case-insensitively, is replaced by the
					// evaluated node type so that the concrete structure name is shown.
					WelratorDataType = node.WelratorDataType.Equals("Struct", StringComparison.InvariantCultureIgnoreCase)
						? NodeType
						: node.WelratorDataType;
				}

			}
			else {
				ValueRank = node.ValueRank;
				NodeType = EvaluateNodeTypeForArguments(node);
				WelratorDataType = node.WelratorDataType.Equals("Struct", StringComparison.InvariantCultureIgnoreCase) ? NodeType : node.WelratorDataType;
			}

			// AllowsSettingLocalData depends on IsUaMethodInParameter and IsUaMethodOutParameter,
			// so those flags must be copied before this check.
			if (AllowsSettingLocalData) {
				m_LocalPathOfStructuredItem = GetQuotedPath(node);
				m_PathOfStructuredItem = StringHelper.QuotedPathName(node);
			}
			else {
				m_LocalPathOfStructuredItem = string.Empty;
				m_PathOfStructuredItem = string.Empty;
			}
			var service = m_ServiceFactory.GetService<IDataTypeNameResolver>();
			NodeType = service.ServerInterfaceResolve(NodeType);
			WelratorDataType = service.ServerInterfaceResolve(WelratorDataType);
			ConfigurationObject = node.GetService<IConfigurationObject>();
			CorrespondingConfigurationObjectId = ConfigurationObjectId;
		}

		private string EvaluateNodeTypeForArguments(UaDataWelratorElementNode node) {
			return IsObject ? s_Object : SimaticNodeTypeEvaluator.EvaluateSimaticNodeTypeStr(node);
		}
		private string EvaluateSimaticNodeTypeStr(UaDataWelratorElementNode node) {
			return SimaticNodeTypeEvaluator.EvaluateSimaticNodeTypeStr(node);
		}
		/// <summary>
		/// Initializes the instance based on a opc element node
		/// </summary>
		/// <param name="node"></param>
		private void Initialize(UaDataWelratorElementNode node) {
			if (node == null)
				return;

			string nodeName = GetNodeName(node);
			IsMethod = false;
			NodeId = node.NodeId ?? string.Empty;
			NodeType = (node.IsObject ? "Object" : EvaluateSimaticNodeTypeStr(node)) ?? string.Empty;
			Description = node.Description;
			BrowseName = nodeName ?? string.Empty;
			NodeName = nodeName ?? string.Empty;
			NodeAccessLevel = node.NodeAccessLevel;
			ParentNodeId = node.ParentId;
			Parent = node.Parent;
			IsObject = node.IsObject;
			IsFolder = node.IsFolder;
			if(!IsObject)
				IsMethod = node.IsMethod;
			IsArgument = node.IsArgument;
			// The InOut handling is overwritten by the two assignments below. In the end only
			// IsInputArgument and IsOutputArgument from the source count.
			IsInputArgument = node.IsInputArgument || node.IsInOutArgument;
			IsOutputArgument = node.IsOutputArgument || node.IsInOutArgument;
			IsProperty = node.IsProperty;
			IsOutputArgument = node.IsOutputArgument;
			IsInputArgument = node.IsInputArgument;
			IsVariable = node.IsVariable;
			ValueRank = node.ValueRank;
			IsTag = node.IsTag;
			IsTagTable = node.IsTagTable;
			IsTagConstant = node.IsTagConstant;
			IsStruct = EvaluateIfNodeIsStruct(node);
			IsArray = node.IsArray;
			ArrayDimensions = node.ArrayDimensions;
			IsValid = node.IsValid;
			IsUnion = node.IsUnion;
			IsProgramUnit = node.IsProgramUnit;
			IsProgramUnitFolder = node.IsProgramUnitFolder;
			IsProgramblockFolder = node.IsProgramblockFolder;
			IsUaMethodInParameter = node.IsUaMethodInParameter;
			IsUaMethodOutParameter = node.IsUaMethodOutParameter;
			WelratorDataType = string.IsNullOrEmpty(node.WelratorDataType) ? NodeType : node.WelratorDataType;
			var service = m_ServiceFactory.GetService<IDataTypeNameResolver>();
			NodeType = service.ServerInterfaceResolve(NodeType);
			// Arrays take the resolved NodeType as their Simatic type; other nodes resolve their
			// own type.
			WelratorDataType = node.IsArray ? NodeType : service.ServerInterfaceResolve(WelratorDataType);
			if (AllowsSettingLocalData) {
				m_LocalPathOfStructuredItem = GetQuotedPath(node);
				m_PathOfStructuredItem = StringHelper.QuotedPathName(node);
			}
			else {
				m_LocalPathOfStructuredItem = string.Empty;
				m_PathOfStructuredItem = string.Empty;
			}
			ConfigurationObject = node.GetService<IConfigurationObject>();
			CorrespondingConfigurationObjectId = ConfigurationObjectId;
		}

		private static string GetNodeName(UaDataSimaticNode node) => node.NodeName;


		private static string GetQuotedPath(UaDataWelratorElementNode node) => StringHelper.QuotedPathName(node);


		/// <summary>
		/// Gets the name of the node 
		/// Arguments needs some additional checks
		/// </summary>
		/// <param name="node"></param>
		/// <param name="parent"></param>
		/// <returns></returns>
		private static string GetNodeName(UaDataWelratorElementNode node, UaDataWelratorElementNode parent) {
			// The checks run in order: methods and virtual method folders use the full name,
			// section nodes get the localized section names, and the first argument below a
			// non-argument parent is named after its section.
			string nodeName = node.TrimNodeName();
			if (node.IsMethod)
				return node.FullName;
			if (node.IsVirtualMethodFolder)
				return node.FullName;
			if (node.IsInputArgumentSection)
				return WelratorInterface_InputArguments;
			if (node.IsOutputArgumentSection)
				return WelratorInterface_OutputArguments;
			// parent must not be null when the node is an input or output argument.
			if (node.IsInputArgument && !parent.IsInputArgument)
				return WelratorInterface_InputArguments;
			if (node.IsOutputArgument && !parent.IsOutputArgument)
				return WelratorInterface_OutputArguments;
			return nodeName;
		}

		private static string GetNodeName(UaDataWelratorElementNode node) {
			string nodeName = node.TrimNodeName();
			if (node.IsMethod)
				return node.FullName;
			if (node.IsVirtualMethodFolder)
				return node.FullName;
			if (node.IsInputArgument)
				return WelratorInterface_InputArguments;
			if (node.IsOutputArgument)
				return WelratorInterface_OutputArguments;
			return nodeName;
		}

		/// <summary>
		/// Gets if the node has no Access Level defined
		/// </summary>
		/// <returns></returns>
		private bool IsAccessLevelNotDefined() {
			// ReSharper disable BitwiseOperatorOnEnumWithoutFlags
			return (m_AccessLevel & AccessLevelT.NODE_IS_NOT_READABLE) == 0;
			// ReSharper restore BitwiseOperatorOnEnumWithoutFlags
		}

		private string ReadAccessLevelFromUaInstance() {
			if (IsCurrentReadAndWrite())
				return "RD/WR";
			if (IsCurrentRead())
				return "RD";
			if (IsCurrentWrite())
				return "WR";
			return string.Empty;
		}

		/// <summary>
		/// Evaluates if the node is a struct by checking isObject and isStruct
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		private static bool EvaluateIfNodeIsStruct(UaDataSimaticNode node) {
			bool isObject = node.IsObject;
			bool isStruct = node.IsStruct;
			// A node that is both object and struct is not treated as a struct. With the line
			// below, only non-object structs return true.
			if (isObject && isStruct)
				return false;
			return !isObject && isStruct;
		}

		private static bool EvaluateIfNodeIsStruct(UaDataWelratorElementNode node) {
			bool isObject = node.IsObject;
			bool isStruct = node.IsStruct;
			bool isUdt = EvaluateIfNodeIsUdt(node);
			if (isObject && isStruct)
				return false;
			// Element nodes also count as structs when they are UDTs, unless they are objects.
			return !isObject && (isStruct || isUdt);
		}
		private static bool EvaluateIfNodeIsUdt(UaDataWelratorElementNode node) => UdtHelper.IsUdt(node);

		/// <summary>
		/// Returns if the node has the current access level readable and writeable
		/// </summary>
		/// <returns></returns>
		private bool IsAccessLevelCurrentReadAndWrite() => IsAccessLevelCurrentRead() && IsAccessLevelCurrentWrite();
		/// <summary>
		/// Returns if the node has the current access level readable
		/// </summary>
		/// <returns></returns>
		private bool IsAccessLevelCurrentRead() => (m_AccessLevel & AccessLevelT.NODE_IS_CURRENT_READABLE) == AccessLevelT.NODE_IS_CURRENT_READABLE;
		/// <summary>
		/// Returns if the node has the current access level writeable
		/// </summary>
		/// <returns></returns>
		private bool IsAccessLevelCurrentWrite() => (m_AccessLevel & AccessLevelT.NODE_IS_CURRENT_WRITABLE) == AccessLevelT.NODE_IS_CURRENT_WRITABLE;

		/// <summary>
		/// Copy the given collection of children and add them to the internal list
		/// </summary>
		/// <param name="children">the children to be added</param>
		/// <param name="parent"></param>
		private void CopyChildren(IEnumerable<UaDataNode> children, UaDataNode parent) {
			if (children == null)
				return;
			// Children already in the internal list are skipped, and each copy recursively copies
			// its own children.
			foreach (UaDataNode node in children)
				if (!m_InternalList.Contains(node))
					AddNode(new UaDataSimaticNode(node as UaDataSimaticNode, m_ServiceFactory, m_ConfigurationObjectId,
						node.Children, parent));
		}

		private static void AddLocalizedString(string locale, List<LocalizedText> collection, string value) {
			// Any entry for the display locale and the invariant ("") entry are both dropped
			// first, so a repeated set never leaves duplicates. For a non-empty locale, e.g.
			// "de-DE", the list ends as ("", value) then ("de-DE", value), so readers asking for
			// another locale still get the invariant fallback.
			collection.RemoveAll(x => (x.Locale == locale || x.Locale == ""));
			// When the locale itself is "", only one entry is added, because adding the invariant
			// entry here as well would create a duplicate.
			if (locale != "")
				collection.Add(new LocalizedText("", value));
			collection.Add(new LocalizedText(locale, value));
		}

		/// <summary>
		/// An exact locale match wins as soon as it is found. Otherwise the last invariant ("")
		/// entry seen is returned, and if there is none, an empty text, so callers never get null
		/// from this method.
		/// </summary>
		private static LocalizedText GetLocalizedString(string locale, List<LocalizedText> collection) {
			if (collection == null)
				return new LocalizedText(string.Empty, string.Empty);

			LocalizedText defaultText = null;
			foreach (LocalizedText lt in collection) {
				if (string.CompareOrdinal(lt.Locale, locale) == 0)
					return lt;
				if (string.CompareOrdinal(lt.Locale, string.Empty) == 0)
					defaultText = lt;
			}
			return defaultText ?? new LocalizedText(string.Empty, string.Empty);
		}

		#endregion
	}
}
