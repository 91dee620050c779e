using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.Enums;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Infrastructure.OnlineValuesManagement.AttributeDataProviders;
using Siemens.Welrator.OpcUa.BusinessLogic.Infrastructure.OnlineValuesManagement.ValueProviders;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.WelratorExtension;

using IWelratorInterfaceRow = Siemens.Welrator.OpcUa.BusinessLogic._Interfaces.Grid.IWelratorInterfaceRow;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Nodes
{
   /// <summary>
   /// Grid row model for one OPC UA node (variable, object, method or argument); labels and access
   /// text are read live from UaInstance, and the controller path lives in m_PathOfStructuredItem.
   /// </summary>
   internal class UaDataNode : AbstractDataNode, IUaDataNode
   {
      /// <summary>
      /// Extension key under which a node's data-block path is stored; FindExtension reads by this
      /// key and every ChangeExtension* unregisters by it, so reads and writes must agree on one
      /// value.
      /// </summary>
      private const int s_ExtensionKeyForVariable = 16;

      /// <summary>
      /// Cached controller path; EvaluateLocalDataImpl overwrites it from the node's extension, so
      /// a value set through the LocalData setter lasts only until the next LocalData get.
      /// </summary>
      protected string m_PathOfStructuredItem;

      /// <summary>
      /// Filled once by EvaluateCoreObjectIdImpl and then kept; a later path change does not clear
      /// it.
      /// </summary>
      protected string m_CoreObjectId;

      public string WelratorNodeTypeStr = string.Empty;

      /// <summary>
      /// -1 until InitializeData copies a rank from IUaData; nodes without IUaData keep -1.
      /// </summary>
      public int ValueRank { get; internal set; } = -1;

      /// <summary>
      /// Initializes a new instance of the <see cref="UaDataNode"/> class.
      /// </summary>
      /// <param name="uaNodeSet">The ua node set.</param>
      /// <param name="uaInstance">The ua instance.</param>
      public UaDataNode(UaNodeSet uaNodeSet, UaInstance uaInstance)
      {
         // With either argument null the node stays blank: UaInstance is null, NodeType is null
         // and the name reads as empty.
         if (uaNodeSet != null && uaInstance != null)
         {
            this.Initialize(uaNodeSet, uaInstance);
         }
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="UaDataNode"/> class.
      /// </summary>
      /// <param name="node">A ua node.</param>
      public UaDataNode(UaNode node)
      {
         // A non-UaInstance node is ignored by Initialize as well, leaving the node blank.
         if (node != null)
         {
            this.Initialize(node);
         }
      }

      /// <summary>
      /// Gets or sets the node id.
      /// </summary>
      /// <value>The node id.</value>
      public override string NodeId { get; set; }

      /// <summary>
      /// Gets or sets the type of the node.
      /// </summary>
      /// <value>The type of the node.</value>
      public string NodeType { get; set; }

      /// <summary>
      /// Gets or sets the description.
      /// </summary>
      /// <value>The description.</value>
      public string Description
      {
         get
         {
            return this.ReadDescription();
         }

         // Empty setter so the grid can bind the column two-way; the value is always read back
         // from UaInstance and assignments, including those in Initialize, are dropped.
         set
         {
            // used by DataGrid
         }
      }

      /// <summary>
      /// Gets or sets the name of the node.
      /// </summary>
      /// <value>The name of the node.</value>
      public string NodeName
      {
         get
         {
            return this.ReadNodeName();
         }

         // Empty setter for grid binding; the name always comes from UaInstance through
         // ReadNodeName.
         set
         {
            // used by DataGrid
         }
      }

      /// <summary>
      /// Gets or sets the name of the browse.
      /// </summary>
      /// <value>The name of the browse.</value>
      public string BrowseName
      {
         get;
         set;
      }

      /// <summary>
      /// Gets the access level.
      /// </summary>
      /// <value>The access level.</value>
      public string AccessLevel
      {
         get
         {
            return this.ReadAccessLevel();
         }
      }

      /// <summary>
      /// Gets or sets the id of the parent node.
      /// </summary>
      /// <value>The parent node id.</value>
      public string ParentNodeId
      {
         get;
         set;
      }

      /// <summary>
      /// Gets or sets the access level.
      /// </summary>
      /// <value>The access level.</value>
      public UaVariable.AccessLevelT NodeAccessLevel
      {
         get;
         set;
      }

      /// <summary>
      /// Gets a value indicating whether a value rank is set.
      /// </summary>
      /// <value><c>true</c> if a value rank is set; otherwise, <c>false</c>.</value>
      public bool HasValueRank { get; protected set; }

      #region IUaDataNode members

      /// <summary>
      /// Determines whether [is current write].
      /// </summary>
      /// <returns>
      /// If has write access:
      /// <c>true</c>; otherwise, <c>false</c>.
      /// </returns>
      public bool IsCurrentWrite()
      {
         // Bit test, so a level that also has history flags still counts as writable.
         return (this.NodeAccessLevel & UaVariable.AccessLevelT.Current_Write) == UaVariable.AccessLevelT.Current_Write;
      }

      /// <summary>
      /// Determines whether [is current read].
      /// </summary>
      /// <returns>
      /// If has read access:
      /// <c>true</c>; otherwise, <c>false</c>.
      /// </returns>
      public bool IsCurrentRead()
      {
         return (this.NodeAccessLevel & UaVariable.AccessLevelT.Current_Read) == UaVariable.AccessLevelT.Current_Read;
      }

      /// <summary>
      /// Determines whether [is current read and write].
      /// </summary>
      /// <returns>
      /// If has read and write access:
      /// <c>true</c>; otherwise, <c>false</c>.
      /// </returns>
      public bool IsCurrentReadAndWrite()
      {
         // Both bits must be set; ReadAccessLevel checks this before the single-bit cases.
         return this.IsCurrentRead() && this.IsCurrentWrite();
      }

      /// <summary>
      /// Evaluates the variables siblings, i.e. the childs of the parent variable.
      /// </summary>
      /// <returns>
      /// The UaDataNodes representing the childs of the parents node. Is null if
      /// the node has no parent.
      /// </returns>
      public List<UaDataNode> GetParentsChildren()
      {
         // Get the parent.
         var parent = this.Parent as UaDataNode;
         // Only a UaDataNode parent is used; any other parent type yields null, the same as no
         // parent.
         if (parent == null)
         {
            // no parent
            return null;
         }

         var children = parent.Children;
         if (children == null)
         {
            return null;
         }

         return children.ToList();
      }

      /// <summary>
      /// Gets the index within the parents childs.
      /// </summary>
      /// <returns>
      /// The position of the variable is within parents' childs
      /// </returns>
      public int IndexOf()
      {
         // Re-evaluates the parent's children, so each child is a new UaDataNode and matching has
         // to be by NodeId, not by reference.
         var children = (this.Parent as IDataNode)?.EvaluateChildren();
         if (children == null)
         {
            return -1; //no valid index
         }

         var index = 0;
         foreach (var child in children)
         {
            // If siblings share a NodeId, the first match wins.
            if (child.NodeId == this.NodeId)
            {
               return index;
            }

            index++;
         }

         return -1; //no valid index
      }

      /// <summary>
      /// Evaluates the roots of the evaluated unit, i.e. expands the variable to its root
      /// matching a DB if possible and provides all expanded nodes.
      /// </summary>
      /// <returns>
      /// The list of UaDataNodes if there is still something to expand. <br />
      /// Null if the node is already in the root node.
      /// </returns>
      public List<UaDataNode> GetRootDataNodes()
      {
         // Goes up from this node's grid row to the parent row's collection, so the result is the
         // rows at the parent's level, not this node's own children.
         var browsableCollection = this.Host?.GetService<IWelratorInterfaceRow>()?.Parent?.GetService<IBrowsableCollection>();
         if (browsableCollection == null || browsableCollection.Count == 0)
         {
            return null;
         }

         var dataNodes = new List<UaDataNode>();
         foreach (object node in browsableCollection)
         {
            // Rows that do not expose a UaDataNode are skipped, so the list may hold fewer entries
            // than the collection.
            var rowValuesDataNode = node.GetService<IDataNode>() as UaDataNode;
            if (rowValuesDataNode != null)
            {
               dataNodes.Add(rowValuesDataNode);
            }
         }

         return dataNodes;
      }

      /// <summary>
      /// Gets the parents children nodes from expanded rows.
      /// </summary>
      /// <returns>The parents childs within the tee grid if not empty, or null if no parent or the set is empty.</returns>
      public List<UaDataNode> GetParentsDataNodesFromExpandedRows()
      {
         //use already existing implementation if parent is data node
         var dataPartent = this.Parent as UaDataNode;
         if (dataPartent != null)
         {
            // A UaDataNode parent uses its already expanded grid rows, so it returns the existing
            // row objects rather than new nodes.
            return dataPartent.GetDataNodesFromExpandedRows();
         }

         // or get childes manually from parent
         var parent = this.Parent as IDataNode;
         if (parent == null)
         {
            return null;
         }

         // EvaluateChildren yields new UaDataNode instances, so Cast only throws if some other
         // IDataNode type is produced.
         var children = parent.EvaluateChildren();

         return children.Cast<UaDataNode>().ToList();
      }

      /// <summary>
      /// Gets the data nodes from expanded rows.
      /// </summary>
      /// <returns>The childs within the tee grid if not empty, or null if this node is no parent or the set is empty.</returns>
      public List<UaDataNode> GetDataNodesFromExpandedRows()
      {
         var browsableCollection = this.Host?.GetService<IBrowsableCollection>();
         if (browsableCollection == null)
         {
            return null;
         }

         // An empty collection gives null, not an empty list, so callers need one null check for
         // both cases.
         if (browsableCollection.Count == 0)
         {
            return null;
         }
         var dataNodes = new List<UaDataNode>();
         foreach (object node in browsableCollection)
         {
            var rowValuesDataNode = node.GetService<IDataNode>() as UaDataNode;
            if (rowValuesDataNode != null)
            {
               dataNodes.Add(rowValuesDataNode);
            }
         }

         return dataNodes;
      }

      /// <summary>
      /// Gets a value indicating whether this instance has a valid data type.
      /// </summary>
      /// <value>
      /// <c>true</c> if this instance has a valid data type; otherwise, <c>false</c>.
      /// </value>
      public bool HasValidDataType
      {
         get
         {
            return CheckIfDataTypeIsValid();
         }
      }

      /// <summary>
      /// Gets the child nodes in the structure.
      /// </summary>
      /// <value>The child nodes.</value>
      public IEnumerable<UaDataNode> Children
      {
         get
         {
            // OfType quietly drops any child that is not a UaDataNode.
            return this.EvaluateChildren().OfType<UaDataNode>();
         }
      }
      #endregion
      #region IUOLDataNode members

      /// <summary>
      /// Gets or sets the local data.
      /// </summary>
      /// <value>The local data.</value>
      public virtual string LocalData
      {
         get
         {
            // Reloads the path from UaInstance on every get, which replaces any value put in
            // through the setter.
            this.EvaluateLocalDataImpl();
            return this.m_PathOfStructuredItem;
         }

         set
         {
            // Kept only in memory; ChangeLocalPath or ChangeDataBlock are the ones that also write
            // the extension back.
            this.m_PathOfStructuredItem = value;
         }
      }

      /// <summary>
      /// Gets the core object id.
      /// </summary>
      /// <value>
      /// The core object id.
      /// </value>
      public virtual string CoreObjectId
      {
         get
         {
            return this.m_CoreObjectId;
         }
      }

      /// <summary>
      /// Evaluates the member id.
      /// </summary>
      /// <param name="configurationObjectId">The configuration object id.</param>
      /// <param name="service">Structure item parser service.</param>
      /// <returns>
      /// The member id.
      /// </returns>
      public virtual uint EvaluateMemberId(string configurationObjectId, IStructureItemParserService service)
      {
         return this.EvaluateMemberIdImpl(configurationObjectId, service);
      }

      /// <summary>
      ///  Evaluates the l id path.
      /// </summary>
      /// <param name="configurationObjectId">The configuration object id.</param>
      /// <param name="service">Structure item parser service.</param>
      /// <returns>LId path as uint array.</returns>
      public virtual uint[] EvaluateLidPath(string configurationObjectId, IStructureItemParserService service)
      {
         return this.EvaluateLidPathImpl(configurationObjectId, service);
      }

      public virtual void EvaluateCoreObjectId(string configurationObjectId, IStructureItemParserService service)
      {
         this.EvaluateCoreObjectIdImpl(configurationObjectId, service);
      }

      /// <summary>
      /// Changes the name of the UaDataBlock with its core object id.
      /// </summary>
      /// <param name="oldDbName">The old dataBlock name.</param>
      /// <param name="newDbName">The new dataBlock name.</param>
      public virtual void ChangeDataBlock(string oldDbName, string newDbName)
      {
         // Rewrites only the data-block part of the path, then stores the result in the node set's
         // extension.
         var newPath = StringExtension.UpdateLocalPath(this.m_PathOfStructuredItem, oldDbName, newDbName);
         this.m_PathOfStructuredItem = newPath;
         this.ChangeExtension(this.m_PathOfStructuredItem);
      }

      public virtual void ChangeDataBlock(string newDbName)
      {
         var newPath = StringExtension.UpdateLocalPath(this.m_PathOfStructuredItem, newDbName);
         this.m_PathOfStructuredItem = newPath;
         this.ChangeExtension(this.m_PathOfStructuredItem);
      }

      /// <summary>
      /// Changes and DoubleQuote LocalPath.
      /// </summary>
      /// <param name="newLocalPath">The new local path.</param>
      public virtual void ChangeAndDoubleQuoteLocalPath(string newLocalPath)
      {
         // Quotes the path first, so the extension gets the quoted form.
         this.AdjustLocalPath(newLocalPath);
         this.ChangeExtension(this.m_PathOfStructuredItem);
      }

      /// <summary>
      /// Changes the local path.
      /// </summary>
      /// <param name="newLocalPath">The new local path.</param>
      public virtual void ChangeLocalPath(string newLocalPath)
      {
         // Stored as given, with no quoting, unlike ChangeAndDoubleQuoteLocalPath.
         this.m_PathOfStructuredItem = newLocalPath;
         this.ChangeExtension(this.m_PathOfStructuredItem);
      }

      /// <summary>
      /// Updates the local path within the given node.
      /// </summary>
      /// <param name="oldLocalPath">The old local path.</param>
      /// <param name="newLocalPath">The new local path.</param>
      public virtual void UpdateLocalPath(string oldLocalPath, string newLocalPath)
      {
         var newPath = StringExtension.UpdateLocalPath(this.m_PathOfStructuredItem, oldLocalPath, newLocalPath);
         this.m_PathOfStructuredItem = newPath;
         this.ChangeExtension(this.m_PathOfStructuredItem);
      }

      /// <summary>
      /// Adjusts the local path by constructing a one or two dimensional array, and change the old local path.
      /// </summary>
      /// <param name="newLocalPath">The new local path.</param>
      public virtual void AdjustLocalPath(string newLocalPath)
      {
         // Null or empty clears the path to string.Empty, so it is never null after this call.
         if (string.IsNullOrEmpty(newLocalPath))
         {
            this.m_PathOfStructuredItem = string.Empty;
         }
         else
         {
            this.m_PathOfStructuredItem = StringExtension.DoubleQuoteAPathname(newLocalPath);
         }
      }
      #endregion
      #region IDataNode members

      /// <summary>
      /// Gets the attribute strings.
      /// </summary>
      /// <returns>The attribute strings from a uaDataGrid.</returns>
      public override string[] AttributeStrings()
      {
         // Sets both the column order and which columns are shown; every name must have a case in
         // GetPropertyValue or the column shows empty.
         return new string[] { "NodeId", "Type", "AccessLevel", "Description", "NodeName" };
      }

      /// <summary>
      /// Gets the attribute values enumerator.
      /// </summary>
      /// <returns>The enumerator for the attribute strings.</returns>
      public override IEnumerable<string> GetPropertyValues()
      {
         var atts = this.AttributeStrings();
         foreach (var propertyName in atts)
         {
            var value = this.GetPropertyValue(propertyName);

            yield return value;
         }
      }

      /// <summary>
      /// Gets the attribute value.
      /// </summary>
      /// <param name="attribute">The attribute.</param>
      /// <returns>An attribute value from uaDataGrid.</returns>
      public override string GetPropertyValue(string attribute)
      {
         // Names not listed, including LocalData, give string.Empty.
         switch (attribute)
         {
            case "NodeId":
               return this.NodeId;
            case "Type":
               return this.NodeType;
            case "Description":
               return this.Description;
            case "NodeName":
               return this.NodeName;
            case "AccessLevel":
               return this.AccessLevel;
            case "BrowseName":
               return this.BrowseName;
         }

         return string.Empty;
      }

      /// <summary>
      /// Sets the attribute value.
      /// </summary>
      /// <param name="attribute">The attribute to set.</param>
      /// <param name="value">The value to set for the attribute.</param>
      public override void SetPropertyValue(string attribute, object value)
      {
         switch (attribute)
         {
            case "NodeId":
               break;
            case "Type":
               break;
            case "Description":
               break;
            case "NodeName":
               break;
            case "LocalData":
               // Writes the extension only; m_PathOfStructuredItem is not changed here and picks
               // up the new value on the next LocalData get. Throws InvalidCastException if value
               // is not a string.
               this.ChangeExtension((string)value);
               break;
            default:
               break;
         }
      }
      #endregion

      /// <summary>
      /// Indicates if the node has children.
      /// </summary>
      /// <value>True if the node has childrens.</value>
      public override bool HasChildren
      {
         get
         {
            return this.EvaluateChilds();
         }
      }

      /// <summary>
      /// Creates an optional list handler.
      /// </summary>
      /// <returns>
      /// The created list handler or null.
      /// </returns>
      public override IInterfaceListHandler CreateListHandler()
      {
         // Each call makes a new handler.
         return new NodeListHandler(string.Empty, this, string.Empty);
      }

      /// <summary>
      /// Gets a service.
      /// </summary>
      /// <param name="serviceType">Type of the service.</param>
      /// <returns>
      /// The created service or null
      /// </returns>
      public override object GetService(Type serviceType)
      {
         // Only the exact UaDataNode type is served; the base class's AbstractDataNode lookup is
         // not reached.
         if (serviceType == typeof(UaDataNode))
         {
            return this;
         }

         // no service supported
         return null;
      }

      /// <summary>
      /// Indicates if the drop operation is allowed.
      /// </summary>
      /// <returns>
      /// true if allowed
      /// </returns>
      protected override bool DropAllowed()
      {
         // alwyas allowed
         return true;
      }

      /// <summary>
      /// Created the node children.
      /// </summary>
      /// <returns>
      /// An enumerator of child IWelratorInterfaceNodes
      /// </returns>
      public override IEnumerable<IDataNode> EvaluateChildren()
      {
         if (this.HasChildren)
         {
            // Arguments have no children of their own.
            if (this.IsArgument)
            {
               yield break;
            }

            // Throws InvalidCastException if UaInstance is not a UaInstance. HasChildren can also
            // be true from variable arguments alone, and those are not yielded here.
            var sourceChildren = ((UaInstance)this.UaInstance).Children;
            foreach (var child in sourceChildren)
            {
               // New wrappers on every enumeration, so node identity is not stable from one call
               // to the next.
               yield return new UaDataNode((UaNodeSet)this.UaNodeSet, child);
            }
         }
      }

      /// <summary>
      /// reads once the node name
      /// </summary>
      /// <returns> the nodename or <see langword="string.Empty"/> if undefined</returns>
      protected override string ReadNodeName()
      {
         if (this.UaInstance != null)
         {
            return this.ReadName;
         }
         else
         {
            return string.Empty;
         }
      }

      /// <summary>
      /// reads once the node description
      /// </summary>
      /// <returns> the LocalizedDescription or <see langword="string.Empty"/> if undefined</returns>
      protected override string ReadDescription()
      {
         return this.ReadLocalizedDescription;
      }

      /// <summary>
      /// reads once the node access level
      /// </summary>
      /// <returns> the string Read/Write or Read or Write or <see langword="string.Empty"/> if undefined </returns>
      protected override string ReadAccessLevel()
      {
         // Checks go from widest to narrowest: both bits give "RD/WR", read only "RD", write only
         // "WR", none "- - -".
         if (!this.IsCurrentReadAndWrite())
         {
            if (!this.IsCurrentRead())
            {
               if (!this.IsCurrentWrite())
               {
                  return "- - -";
               }
               else
               {
                  return "WR";
               }
            }
            else
            {
               return "RD";
            }
         }

         return "RD/WR";
      }

      /// <summary>
      /// Check whether the DataType is valid
      /// </summary>
      /// <returns>True is DataType is valid</returns>
      protected override bool CheckIfDataTypeIsValid()
      {
         // Without a node set no data type id can be checked, so the type counts as invalid.
         var nodeSet = this.UaNodeSet as UaNodeSet;
         if (nodeSet == null)
         {
            return false;
         }

         var uaInstance = this.UaInstance as UaInstance;
         if (uaInstance != null)
         {
            if (nodeSet.IsValidDataTypeId(uaInstance.UaDataTypeId))
            {

               // A structure type with no definition cannot be laid out, so it counts as invalid
               // even when its id is known.
               if (uaInstance.DataType != null && uaInstance.DataType.IsStructure && uaInstance.DataType.Definition == null)
               {
                  //invalid structure
                  return false;
               }

               return true;
            }

            return false;
         }

         // Arguments are not UaInstance, so they take this separate path with the same checks.
         var argument = this.UaInstance as Argument;
         if (argument != null)
         {
            if (nodeSet.IsValidDataTypeId(argument.DataTypeId))
            {
               if (argument.DataType != null && argument.DataType.IsStructure && argument.DataType.Definition == null)
               {
                  //invalid structure
                  return false;
               }

               return true;
            }

            return false;
         }

         return false;
      }

      /// <summary>
      /// Returns false when the instance has no IUaData, which makes callers fall back to the
      /// folder, method and object labels.
      /// </summary>
      protected bool InitializeData(IUaData uaData)
      {
         if (uaData == null)
         {
            return false;
         }

         this.HasValueRank = uaData.HasValueRank;
         this.ValueRank = uaData.ValueRank;
         this.WelratorNodeTypeStr = uaData.WelratorTypeDisplayStr ?? string.Empty;

         if (uaData.IsWelratorArray)
         {
            // Example: an array of display name "Int16" shows as "Array of Int16".
            this.NodeType = string.Format("Array of {0}", uaData.DataType?.DisplayName ?? string.Empty);
         }
         else
         {
            this.NodeType = uaData.DataType?.DisplayName ?? string.Empty;
         }

         return true;
      }

      protected virtual void EvaluateLocalDataImpl()
      {
         // Direct cast, which throws if UaInstance is set but is not a UaInstance; the null check
         // below only covers the unset case.
         var uaInstance = (UaInstance)this.UaInstance;
         if (this.UaInstance == null)
         {
            return;
         }

         // Cleared first, so a node that is none of the three types ends up with an empty path.
         this.m_PathOfStructuredItem = string.Empty;

         var variable = uaInstance as UaVariable;
         if (variable != null)
         {
            this.m_PathOfStructuredItem = UaDataNode.FindExtension(variable.GetExtensions());
            return;
         }

         var uaObject = uaInstance as UaObject;
         if (uaObject != null)
         {
            // Objects and methods keep their path in the Extension property; variables keep it in
            // the keyed extension list.
            this.m_PathOfStructuredItem = uaObject.Extension;
            return;
         }

         var method = uaInstance as UaMethod;
         if (method != null)
         {
            this.m_PathOfStructuredItem = method.Extension;
            return;
         }
      }

      protected virtual uint EvaluateMemberIdImpl(string configurationObjectId, IStructureItemParserService service)
      {
         return MemberId.Evaluate(configurationObjectId, this.m_PathOfStructuredItem, service);
      }

      protected virtual uint[] EvaluateLidPathImpl(string configurationObjectId, IStructureItemParserService service)
      {
         return LidPath.Evaluate(configurationObjectId, this.m_PathOfStructuredItem, service);
      }

      protected virtual void EvaluateCoreObjectIdImpl(string configurationObjectId, IStructureItemParserService service)
      {
         // Computed once; after this it is never recomputed, even if the path changes.
         if (!string.IsNullOrEmpty(this.m_CoreObjectId))
         {
            return;
         }

         this.EvaluateLocalDataImpl();

         if (string.IsNullOrEmpty(this.m_PathOfStructuredItem))
         {
            return;
         }

         // Each early return leaves m_CoreObjectId empty, so the next call tries again.
         var dataBlockName = this.m_PathOfStructuredItem.ExtractDataBlockNameFromLocalPath();
         if (string.IsNullOrEmpty(dataBlockName))
         {
            return;
         }

         var dataBlock = this.FindDataBlock(dataBlockName, configurationObjectId, service);
         if (dataBlock == null)
         {
            return;
         }

         this.m_CoreObjectId = dataBlock.Id.ToString();
      }

      protected ICoreObject FindDataBlock(string dbName, string configurationObjectId, IStructureItemParserService service)
      {
         if (service == null)
         {
            return null;
         }

         return service.FindDataBlockByName(configurationObjectId, dbName);
      }

      /// <summary>
      /// The old extension has to be unregistered before the new one is registered, so only one
      /// path stays linked to the variable.
      /// </summary>
      private void ChangeExtensionVariable(UaVariable uaVar, string pathName)
      {
         // check if the node is involved into a nodeset
         if (uaVar?.ParentNodeSet == null)
         {
            return;
         }
         // remove variable extension
         uaVar.ParentNodeSet.UnregisterWelratorExtension(uaVar, UaDataNode.s_ExtensionKeyForVariable, uaVar.FilterId);

         // set the new extension
         uaVar.ParentNodeSet.RegisterWelratorExtension(uaVar, UaDataNode.s_ExtensionKeyForVariable, pathName);
      }

      private void ChangeExtensionMethod(UaMethod uaMethod, string pathName)
      {
         // check if the node is involved into a nodeset
         if (uaMethod?.ParentNodeSet == null)
         {
            return;
         }
         // remove variable extension
         uaMethod.ParentNodeSet.UnregisterWelratorExtension(uaMethod, UaDataNode.s_ExtensionKeyForVariable, uaMethod.FilterId);

         //register the new extension.
         uaMethod.ParentNodeSet.RegisterWelratorExtension(uaMethod, pathName);
      }

      private void ChangeExtensionObject(UaObject uaObject, string pathName)
      {
         // check if the node is involved into a nodeset
         if (uaObject?.ParentNodeSet == null)
         {
            return;
         }
         // remove variable extension
         uaObject.ParentNodeSet.UnregisterWelratorExtension(uaObject, UaDataNode.s_ExtensionKeyForVariable, uaObject.FilterId);

         //register the new extension.
         uaObject.ParentNodeSet.RegisterWelratorExtension(uaObject, pathName);
      }

      private void ChangeExtension(string pathName)
      {
         // Variable, method and object are tested in turn; only the variable branch returns early.
         var uaVar = this.UaInstance as UaVariable;
         if (uaVar != null)
         {
            this.ChangeExtensionVariable(uaVar, pathName);
            return;
         }

         var uaMethod = this.UaInstance as UaMethod;
         if (uaMethod != null)
         {
            this.ChangeExtensionMethod(uaMethod, pathName);
         }

         var uaObject = this.UaInstance as UaObject;
         if (uaObject != null)
         {
            this.ChangeExtensionObject(uaObject, pathName);
         }

      }

      private static string FindExtension(IEnumerable<KeyValuePair<int, string>> extensions)
      {
         // Takes the first extension with the variable key; string.Empty if there is none.
         foreach (var extension in extensions.Where(UaDataNode.HasVariableExtension))
         {
            return extension.Value;
         }

         return string.Empty;
      }

      private static bool HasVariableExtension(KeyValuePair<int, string> extension)
      {
         return extension.Key == UaDataNode.s_ExtensionKeyForVariable;
      }

      private bool EvaluateChilds()
      {
         if (this.IsArgument)
         {
            // no grandchildren
            return false;
         }

         // Cast throws if UaInstance is set to something other than a UaInstance.
         var hasChildren = ((UaInstance)this.UaInstance)?.HasChild;

         if (hasChildren ?? false)
         {
            return true;
         }

         var uavar = this.UaInstance as UaVariable;
         // A variable with arguments counts as having children even when HasChild is false.
         return uavar?.Arguments != null && uavar.Arguments.Count > 0;
      }

      /// <summary>
      /// Gets the localized description.
      /// </summary>
      /// <value>The localized description.</value>
      private string ReadLocalizedDescription
      {
         get
         {
            return (this.UaInstance as ILocalizedDescription)?.Description ?? string.Empty;
         }
      }

      /// <summary>
      /// Reads the name from the ua instance
      /// </summary>
      /// <value>The name of the node.</value>
      private string ReadName
      {
         get
         {
            // Falls back from instance display name, to argument name, to empty.
            return (this.UaInstance as UaInstance)?.DisplayName ?? (this.UaInstance as Argument)?.Name ?? string.Empty;
         }
      }

      /// <summary>
      /// Initializes the specified ua node set.
      /// </summary>
      /// <param name="uaNodeSet">The ua node set.</param>
      /// <param name="uaInstance">The ua instance.</param>
      private void Initialize(UaNodeSet uaNodeSet, UaInstance uaInstance)
      {
         this.UaNodeSet = uaNodeSet;
         this.UaInstance = uaInstance;

         this.NodeId = uaInstance.DisplayId;
         // Has no effect because the setter is empty; the description is always read through
         // ReadDescription.
         this.Description = uaInstance.Description;
         this.NodeName = uaInstance.DisplayName;
         this.BrowseName = string.Empty;

         if (uaInstance.BrowseName != null)
         {
            this.BrowseName = uaInstance.BrowseName.Name;
         }

         // Fallback label order: data type name, then Folder, Method, Object, then empty.
         if (!this.InitializeData(uaInstance as IUaData))
         {
            this.WelratorNodeTypeStr = uaInstance?.DataType?.WelratorDisplayStr ?? string.Empty;


            if (!string.IsNullOrEmpty(uaInstance.DataType?.DisplayName))
            {
               this.NodeType = uaInstance.DataType.DisplayName;
            }
            else if (uaInstance.IsFolder)
            {
               this.NodeType = "Folder";
            }
            else if (uaInstance.IsMethod)
            {
               this.NodeType = "Method";
            }
            else if (uaInstance.IsObject)
            {
               this.NodeType = "Object";
            }
            else
            {
               this.NodeType = string.Empty;
            }
         }

         var uaVar = uaInstance as UaVariable;
         if (uaVar != null)
         {
            // Variables take their access level from the instance; other nodes keep the default of
            // 0.
            this.NodeAccessLevel = UaVariable.GetEnumAccessLevelT(uaVar.AccessLevel);
         }

         this.ParentNodeId = uaInstance.DisplayUaParentId;

         this.IsFolder = uaInstance.IsFolder;
         this.IsVariable = uaInstance.IsVariable;
         this.IsObject = uaInstance.IsObject;
         this.IsProperty = uaInstance.IsProperty;
         this.IsMethod = uaInstance.IsMethod;

         // True for method instances, which are not UaVariable, so their access level is forced to
         // 0 ("- - -").
         if (this.IsMethod && uaVar == null)
         {
            //method has no access level
            this.NodeAccessLevel = 0;
         }

         //no argument
         this.IsInputArgument = false;
         this.IsOutputArgument = false;
      }

      /// <summary>
      /// Initializes the specified node.
      /// </summary>
      /// <param name="node">The node.</param>
      private void Initialize(UaNode node)
      {
         var uaInstance = node as UaInstance;
         if (uaInstance == null)
         {
            return;
         }

         // Unlike the other constructor, the node set is taken from the instance at the end, not
         // passed in.
         this.UaInstance = (UaInstance)node;

         this.NodeId = node.DisplayId;
         this.Description = node.Description;
         this.NodeName = node.DisplayName;
         this.BrowseName = string.Empty;

         if (node.BrowseName != null)
         {
            this.BrowseName = node.BrowseName.Name;
         }

         if (!this.InitializeData(this.UaInstance as IUaData))
         {
            this.WelratorNodeTypeStr = ((UaInstance)this.UaInstance)?.DataType?.WelratorDisplayStr ?? string.Empty;

            if (!string.IsNullOrEmpty(uaInstance.DataType?.DisplayName))
            {
               this.NodeType = uaInstance.DataType.DisplayName;
            }
            else if (uaInstance.IsFolder)
            {
               this.NodeType = "Folder";
            }
            else if (uaInstance.IsMethod)
            {
               this.NodeType = "Method";
            }
            else if (uaInstance.IsObject)
            {
               this.NodeType = "Object";
            }
            else
            {
               this.NodeType = string.Empty;
            }
         }

         var uaVar = this.UaInstance as UaVariable;
         if (uaVar != null)
         {
            this.NodeAccessLevel = UaVariable.GetEnumAccessLevelT(uaVar.AccessLevel);
         }

         this.ParentNodeId = uaInstance.DisplayUaParentId;

         this.IsFolder = uaInstance.IsFolder;
         this.IsVariable = uaInstance.IsVariable;
         this.IsObject = uaInstance.IsObject;
         this.IsProperty = uaInstance.IsProperty;
         this.IsMethod = uaInstance.IsMethod;

         if (this.IsMethod && uaVar == null)
         {
            //method has no access level
            this.NodeAccessLevel = 0;
         }

         //no argument
         this.IsInputArgument = false;
         this.IsOutputArgument = false;

         // Falls back to the instance's own node set so the data type check and child creation
         // have one to use.
         if (this.UaNodeSet == null)
         {
            this.UaNodeSet = uaInstance.ParentNodeSet;
         }
      }

      /// <summary>
      /// Gets or sets ua node set
      /// </summary>
      /// <value>
      /// The ua node set.
      /// </value>
      public object UaNodeSet { get; protected set; }
      /// <summary>
      /// Gets or sets ua instance
      /// </summary>
      /// <value>
      /// The ua instance.
      /// </value>
      public object UaInstance { get; protected set; }
   }
}
