/*
 * Holds a node as an entry of a read, write or method list: OPC UA-derived attributes,
 * access-level flags and a tree of ListDataNode children. A UaDataNode is turned into one through
 * NodeFactory, and the copy constructor rebuilds the whole child tree from new instances via
 * Initialize and CopyChildren. OverrideProperties refreshes an existing node from another one
 * while keeping its identifying fields. Attributes are also exposed by name through a property
 * bag, and children are published to browsing through IBrowsable and GetService.
 */
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.Base.Types;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
   internal class ListDataNode : AbstractDataNode, IBrowsable
   {
      #region Internal properties

      /// <summary>
      /// Typed child list that EvaluateChildren, HasChildren, GetRelatedObjects, InsertNode and
      /// AddNode all work on. It is readonly, so OverrideProperties clears and refills it instead
      /// of replacing it.
      /// </summary>
      protected readonly List<ListDataNode> m_InternalList = new List<ListDataNode>();

      /// <summary>
      /// The four validity flags start true, and neither Initialize nor OverrideProperties copies
      /// them, so every copied node begins marked valid.
      /// </summary>
      public bool HasValidNodeIdStatus { get; set; } = true;

      public bool HasValidNodeTypeStatus { get; set; } = true;

      public bool IsValidStructure { get; set; } = true;

      public bool IsValidMethod { get; set; } = true;

      #endregion

      #region Properties

      public string NodeType { get; set; }

      public string Description { get; set; }

      public string NodeName { get; set; }

      public string BrowseName { get; set; }

      public string LocalData { get; set; }

      public string DataBlockDataType { get; set; }

      /// <summary>
      /// Derived on every read from the NodeAccessLevel bits, so it has no setter and
      /// SetPropertyValue ignores it.
      /// </summary>
      public string AccessLevel => ReadAccessLevel();

      public bool HasValidDataType { get; set; }

      public string ParentNodeId { get; set; }

      public UaVariable.AccessLevelT NodeAccessLevel { get; set; }

      #endregion

      #region ValueRank

      /// <summary>
      /// ValueRank defaults to 0, so a fresh node counts as having a value rank, while -1 gives
      /// false.
      /// </summary>
      public bool HasValueRank => ValueRank >= 0;

      public int ValueRank { get; set; }

      #endregion

      #region Constructor

      public ListDataNode()
      {
      }

      /// <summary>
      /// Only UaDataNode input is converted. Anything else, including null, leaves an empty node
      /// with default values.
      /// </summary>
      public ListDataNode(IDataNode dataNode)
      {
         UaDataNode uaDataNode = dataNode as UaDataNode;

         if (uaDataNode == null)
         {
            return;
         }

         // The converted node is then copied once more through Initialize, so this node gets its
         // own child instances.
         ListDataNode listDataNode = NodeFactory.ConvertToListDataNode(uaDataNode);

         Initialize(listDataNode);
      }

      /// <summary>
      /// Copy constructor: copies the attributes and rebuilds the child tree. A null argument
      /// leaves an empty node.
      /// </summary>
      public ListDataNode(ListDataNode listDataNode)
      {
         if (listDataNode == null)
         {
            return;
         }

         Initialize(listDataNode);
      }

      #endregion

      #region Methods

      public bool IsCurrentWrite()
      {
         // Bit test. For example, a level of CurrentRead | CurrentWrite passes both this and
         // IsCurrentRead, so ReadAccessLevel returns RD/WR.
         return (NodeAccessLevel & UaVariable.AccessLevelT.CurrentWrite) == UaVariable.AccessLevelT.CurrentWrite;
      }

      public bool IsCurrentRead()
      {
         return (NodeAccessLevel & UaVariable.AccessLevelT.CurrentRead) == UaVariable.AccessLevelT.CurrentRead;
      }

      public bool IsCurrentReadAndWrite()
      {
         return IsCurrentRead() && IsCurrentWrite();
      }

      public override IEnumerable<IDataNode> EvaluateChildren()
      {
         return m_InternalList;
      }

      /// <summary>
      /// Gets the <see cref="Children"/> collection.
      /// </summary>
      public IEnumerable<ListDataNode> Children => EvaluateChildren().OfType<ListDataNode>();

      protected override string ReadNodeName()
      {
         return string.Empty;
      }

      protected override string ReadDescription()
      {
         return string.Empty;
      }

      protected override string ReadAccessLevel()
      {
         // The combined case must be tested first, or a read-and-write node would already return
         // RD from the next check.
         if (IsCurrentReadAndWrite())
         {
            return "RD/WR";
         }

         if (IsCurrentRead())
         {
            return "RD";
         }

         if (IsCurrentWrite())
         {
            return "WR";
         }

         // No read or write bit set gives an empty string rather than null.
         return string.Empty;
      }

      protected override bool CheckIfDataTypeIsValid()
      {
         return true;
      }

      /// <summary>
      /// Copies everything Initialize copies except NodeId, BrowseName, LocalData and
      /// DataBlockDataType, so the node keeps its own id. Passing
      /// the node itself returns early, because clearing the list and then copying from itself
      /// would lose all children.
      /// </summary>
      public void OverrideProperties(ListDataNode listDataNode)
      {
         if (listDataNode == this)
         {
            return;
         }

         NodeType = listDataNode.NodeType;
         Description = listDataNode.Description;
         NodeName = listDataNode.NodeName;
         NodeAccessLevel = listDataNode.NodeAccessLevel;
         ParentNodeId = listDataNode.ParentNodeId;
         ValueRank = listDataNode.ValueRank;
         Parent = listDataNode.Parent;
         IsFolder = listDataNode.IsFolder;
         IsVariable = listDataNode.IsVariable;
         IsProperty = listDataNode.IsProperty;
         IsObject = listDataNode.IsObject;
         IsMethod = listDataNode.IsMethod;
         IsArgument = listDataNode.IsArgument;
         IsOutputArgument = listDataNode.IsOutputArgument;
         IsInputArgument = listDataNode.IsInputArgument;
         HasValidDataType = listDataNode.HasValidDataType;

         // The list is cleared first so the source's children replace the current ones instead of
         // being appended to them.
         m_InternalList.Clear();
         CopyChildren(listDataNode);
      }

      #endregion

      #region Validation

      /// <summary>
      /// A node with the CurrentWrite bit qualifies, and a read-and-write node qualifies for both
      /// the read and the write list.
      /// </summary>
      public bool IsValidNodeForAWriteList => IsCurrentReadAndWrite() || IsCurrentWrite();

      public bool IsValidNodeForAReadList => IsCurrentReadAndWrite() || IsCurrentRead();

      public bool IsValidNodeForAMethodList => IsMethod;

      #endregion

      #region Configuration Object

      public IConfigurationObject ConfigurationObject { get; set; }

      #endregion

      #region Private helper

      private bool EvaluateChilds()
      {
         return m_InternalList.Count > 0;
      }

      /// <summary>
      /// Copies NodeId, BrowseName, LocalData and DataBlockDataType, which OverrideProperties
      /// leaves alone. ConfigurationObject, Host, the validity flags and the IsTag family are not
      /// copied, and Parent is shared by reference.
      /// </summary>
      private void Initialize(ListDataNode listDataNode)
      {
         NodeId = listDataNode.NodeId;
         NodeType = listDataNode.NodeType;
         BrowseName = listDataNode.BrowseName;
         LocalData = listDataNode.LocalData;
         DataBlockDataType = listDataNode.DataBlockDataType;
         Description = listDataNode.Description;
         NodeName = listDataNode.NodeName;
         NodeAccessLevel = listDataNode.NodeAccessLevel;
         ParentNodeId = listDataNode.ParentNodeId;
         ValueRank = listDataNode.ValueRank;
         Parent = listDataNode.Parent;
         IsFolder = listDataNode.IsFolder;
         IsVariable = listDataNode.IsVariable;
         IsProperty = listDataNode.IsProperty;
         IsObject = listDataNode.IsObject;
         IsMethod = listDataNode.IsMethod;
         IsArgument = listDataNode.IsArgument;
         IsOutputArgument = listDataNode.IsOutputArgument;
         IsInputArgument = listDataNode.IsInputArgument;
         HasValidDataType = listDataNode.HasValidDataType;

         CopyChildren(listDataNode);
      }

      private void CopyChildren(ListDataNode other)
      {
         if (other.m_InternalList == null || other.m_InternalList.Count == 0)
         {
            return;
         }

         foreach (ListDataNode child in other.m_InternalList)
         {
            // Each child goes through the copy constructor, which recurses through CopyChildren,
            // so the whole subtree is rebuilt from new instances.
            m_InternalList.Add(new ListDataNode(child));
         }
      }

      #endregion

      public override IInterfaceListHandler CreateListHandler()
      {
         // Each call builds a new handler around this node instead of reusing one.
         return new NodeListHandler(string.Empty, this, "");
      }

      #region Propertybag

      private const string KAttributeNameNodeId = "NodeId";
      private const string KAttributeNameType = "Type";
      private const string KAttributeNameAccessLevel = "AccessLevel";
      private const string KAttributeNameDescription = "Description";
      private const string KAttributeNameNodeName = "NodeName";
      private const string KAttributeNameBrowseName = "BrowseName";
      private const string KAttributeNameLocalData = "LocalData";
      private const string KAttributeNameDataBlockDataType = "DataBlockDataType";

      /// <summary>
      /// BrowseName, LocalData and DataBlockDataType are left out, so GetPropertyValues yields five
      /// values in this order, although GetPropertyValue still answers for all eight names.
      /// </summary>
      public override string[] AttributeStrings()
      {
         return new [] {
            KAttributeNameNodeId,
            KAttributeNameType,
            KAttributeNameAccessLevel,
            KAttributeNameDescription,
            KAttributeNameNodeName
         };
      }

      public override IEnumerable<string> GetPropertyValues()
      {
         foreach (string attr in AttributeStrings())
         {
            string value = GetPropertyValue(attr);
            // Evaluated lazily, so values reflect the node's state at the time of enumeration.
            yield return value;
         }
      }

      public override string GetPropertyValue(string attribute)
      {
         switch (attribute)
         {
            case KAttributeNameNodeId:
               return NodeId;
            case KAttributeNameType:
               return NodeType;
            case KAttributeNameDescription:
               return Description;
            case KAttributeNameNodeName:
               return NodeName;
            case KAttributeNameAccessLevel:
               return AccessLevel;
            case KAttributeNameBrowseName:
               return BrowseName;
            case KAttributeNameLocalData:
               return LocalData;
            case KAttributeNameDataBlockDataType:
               return DataBlockDataType;
         }
         // Unknown attribute names give an empty string, not null.
         return string.Empty;
      }

      /// <summary>
      /// Only five names are writable. AccessLevel, LocalData, DataBlockDataType and unknown names
      /// are ignored, and a non-string value throws InvalidCastException.
      /// </summary>
      public override void SetPropertyValue(string attribute, object value)
      {
         switch (attribute)
         {
            case KAttributeNameNodeId:
               NodeId = (string)value;
               break;
            case KAttributeNameType:
               NodeType = (string)value;
               break;
            case KAttributeNameDescription:
               Description = (string)value;
               break;
            case KAttributeNameNodeName:
               NodeName = (string)value;
               break;
            case KAttributeNameBrowseName:
               BrowseName = (string)value;
               break;
         }
      }
      #endregion

      #region ITreeNode

      public override bool HasChildren => EvaluateChilds();

      public override object GetService(System.Type serviceType)
      {
        if (serviceType == typeof(ListDataNode))
        {
           return this;
        }

        if (serviceType == typeof(IConfigurationObject))
        {
           return this.ConfigurationObject;
        }

        // Unlike the folder nodes, other service types return null without asking the base class.
        return null;
      }
      #endregion

      #region Common

      public override string NodeId { get; set; }

      public override string ToString()
      {
         // Returns null when no NodeName was set.
         return NodeName;
      }
      #endregion

      #region IBrowsable
      /// <summary>
      /// Determines wherever the function AddNewNode() is allowed.
      /// </summary>
      protected override bool DropAllowed()
      {
         return true;
      }

      public override IBrowsable Host { get; set; }

      public bool IsLink => false;

      public bool IsDeleted => false;

      public  bool SupportsMultiRelationQuery => false;

      public IBrowsableTypeInfo GetBrowsableType()
      {
         return new BrowsableTypeInfo<ListDataNode>("ListDataNode");
      }

      public IBrowsableCollection GetRelatedObjects(string[] relationNames, IBrowsingFilter filter, IBrowsingSorter sorter, string[] preloadAttributes, BrowsableCollectionBehavior collectionBehavior)
      {
         // Returns null, not an empty collection, when the node has no children.
         if (!HasChildren)
         {
            return null;
         }

         BrowsableCollection collection = new BrowsableCollection();
         foreach (ListDataNode child in m_InternalList)
         {
            collection.Add(child);
         }

         return collection;
      }

      public bool IsTagConstant { get; set; }
      public bool IsTag { get; set; }
      public bool IsTagTable { get; set; }
      public bool IsArray { get; set; }
      public  bool IsStruct { get; set; }
      #endregion

      #region Internal methods

      public void InsertNode(int index, ListDataNode node)
      {
         int count = m_InternalList.Count;
         if (index < 0)
         {
            return;
         }

         // Any index at or past the end appends. For example, on an empty list index 0 gives 0 >
         // -1 and goes through AddNode. Negative indexes are ignored.
         if (index > count - 1)
         {
            AddNode(node);
            return;
         }

         m_InternalList.Insert(index, node);
      }

      public void AddNode(ListDataNode node)
      {
         m_InternalList.Add(node);
      }

      public int NumberOfElements()
      {
         return m_InternalList.Count;
      }

      #endregion
   }
}
