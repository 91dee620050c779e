/*
 * Finds rows in a browsable grid and element nodes in a data-node tree, matching them either by
 * LID path or by core object id string, and builds element nodes through ElementNodeFactory. Grid
 * searches reach the grid through the given service provider, pick the top-level folder row whose
 * WelratorInterfaceNodeTypes service matches, and then descend depth-first through the rows that
 * each row's ISimaticInterfaceElementRow reports through CurrentExpandedRows. The
 * FindRowToBeDeleted overloads return the first expanded row that is missing, by reference, from a
 * list of available rows. FindCoreObjectsRoot walks a core object's parent chain and picks the
 * outermost object whose subtype matches. Nothing is cached between calls apart from the read-only
 * NodeNames table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.NodeServices
{
  internal class SimaticElementsNodeService
  {
    /// <summary>
    /// Pairs a core object with its subtype string while the parent chain is walked, so that
    /// TryFindRootImpl can filter the chain by PathId.
    /// </summary>
    private class Path
    {
      public Path(string pathId, ICoreObject coreObject)
      {
        PathId = pathId;
        CoreObject = coreObject;
      }

      public string PathId { get; }

      public ICoreObject CoreObject { get; }
    }

    /// <summary>
    /// Only these four node types have a folder type name. FindNodeType returns an empty string for
    /// every other type.
    /// </summary>
    private static readonly Dictionary<WelratorInterfaceNodeTypes, string> NodeNames =
      new Dictionary<WelratorInterfaceNodeTypes, string>
      {
        {WelratorInterfaceNodeTypes.TagSubFolder, CoreObjectElementNode.FolderTypes.TagTable},
        {WelratorInterfaceNodeTypes.SystemConstantsFolder, CoreObjectElementNode.FolderTypes.SystemConstants},
        {WelratorInterfaceNodeTypes.UserConstantsFolder, CoreObjectElementNode.FolderTypes.UserConstants},
        {WelratorInterfaceNodeTypes.SoftwareUnits, CoreObjectElementNode.FolderTypes.ProgramUnit}
      };

    private readonly IServiceProvider m_ViewServiceProvider;

    public SimaticElementsNodeService(IServiceProvider viewServiceProvider)
    {
      m_ViewServiceProvider = viewServiceProvider;
    }

    /// <summary>
    /// Checks the folder row itself first and then searches each first-level expanded row
    /// depth-first. Returns null for a null lidPath, for a missing folder or for missing expanded
    /// rows.
    /// </summary>
    public static IBrowsableRow FindCorrespondingRowFromStructureItem(WelratorInterfaceNodeTypes nodeType,
      IServiceProvider service,
      uint[] lidPath)
    {
      if (lidPath == null)
      {
        return null;
      }

      var root = FindFolder(nodeType, service);
      if (root == null)
      {
        return null;
      }

      // If the LID path is the folder's own path, the folder row is the answer and no child is
      // searched.
      if (LidPath.Equal(root.LidPath(), lidPath))
      {
        return root;
      }

      var expandedRows = GetFirstLevelExpandedRows(nodeType, service);
      if (expandedRows == null)
      {
        return null;
      }

      foreach (var expandedChild in expandedRows)
      {
        // Rows without an element node are skipped together with their whole subtree.
        if (!expandedChild.HasElementNode())
        {
          continue;
        }

        // The recursive helper assigns only while found is still null, so the first match in
        // depth-first order is returned.
        IBrowsableRow found = null;
        FindBrowsableNodeRecursiveImpl(expandedChild, lidPath, ref found);
        if (found != null)
        {
          return found;
        }
      }

      return null;
    }

    /// <summary>
    /// Returns the first expanded row that has no reference-equal entry in availableRows. For
    /// example, expanded rows [A, B, C] with available rows [A, C] give B, and null when every
    /// expanded row is available.
    /// </summary>
    public static IBrowsableRow FindRowToBeDeleted(List<IBrowsableRow> expandedRows, IServiceProvider service, List<IBrowsableRow> availableRows)
    {
      if (expandedRows == null)
      {
        return null;
      }

      if (availableRows == null)
      {
        return null;
      }

      return expandedRows.FirstOrDefault(expandedRow => !IsRowAvailable(availableRows, expandedRow));
    }

    /// <summary>
    /// Precondition: folder must be non-null and must expose ISimaticInterfaceElementRow. Otherwise
    /// the dereference throws.
    /// </summary>
    public static IBrowsableRow FindRowToBeDeleted(IBrowsableRow folder,
      IServiceProvider service,
      List<IBrowsableRow> availableRows)
    {
      foreach (var expandedChild in folder.GetService<ISimaticInterfaceElementRow>().CurrentExpandedRows())
      {
        if (!IsRowAvailable(availableRows, expandedChild))
        {
          return expandedChild;
        }
      }

      return null;
    }

    /// <summary>
    /// Precondition: a folder for nodeType must exist and must expose expanded rows, because the
    /// foreach on a null sequence throws. availableRows must also be non-null.
    /// </summary>
    public static IBrowsableRow FindRowToBeDeleted(WelratorInterfaceNodeTypes nodeType,
      IServiceProvider service,
      List<IBrowsableRow> availableRows)
    {
      var expandedRows = GetFirstLevelExpandedRows(nodeType, service);
      foreach (var expandedChild in expandedRows)
      {
        if (!IsRowAvailable(availableRows, expandedChild))
        {
          return expandedChild;
        }
      }

      return null;
    }

    public static IBrowsableRow FindCorrespondingRowFromCoreObject(WelratorInterfaceNodeTypes nodeType,
      IServiceProvider service,
      string id)
    {
      return FindCorrespondingRowFromCoreObjectRecursiveImpl(nodeType, service, id);
    }

    /// <summary>
    /// Runs the same id search as FindCorrespondingRowFromCoreObject, so the row returned is the
    /// one whose core object id equals id.
    /// </summary>
    public static IBrowsableRow FindParentRowFromCoreObject(WelratorInterfaceNodeTypes nodeType,
      IServiceProvider service,
      string id)
    {
      return FindCorrespondingRowFromCoreObjectRecursiveImpl(nodeType, service, id);
    }

    /// <summary>
    /// Returns null when no row matches id or when that row has no element-row service. A child
    /// whose data node is not a UaDataWelratorElementNode adds a null entry, because the as-cast
    /// yields null and the result is still added.
    /// </summary>
    public static List<UaDataWelratorElementNode> GetChildrenOfFolder(WelratorInterfaceNodeTypes nodeType,
      IServiceProvider service,
      string id)
    {
      var children = GetBrowsableChildren(FindCorrespondingRowFromCoreObjectRecursiveImpl(nodeType, service, id));
      if (children == null)
      {
        return null;
      }

      var childNodes = new List<UaDataWelratorElementNode>();
      foreach (var child in children)
      {
        UaDataWelratorElementNode node = child.GetService<IDataNode>() as UaDataWelratorElementNode;
        childNodes.Add(node);
      }

      return childNodes;
    }

    /// <summary>
    /// Precondition: the folder for nodeType must exist with expanded rows, or the foreach throws.
    /// Entries follow the same as-cast rule as the overload above, so they can be null.
    /// </summary>
    public static List<UaDataWelratorElementNode> GetChildrenOfFolder(WelratorInterfaceNodeTypes nodeType,
      IServiceProvider service)
    {
      var rows = GetFirstLevelExpandedRows(nodeType, service);

      List<UaDataWelratorElementNode> childNodes = new List<UaDataWelratorElementNode>();
      foreach (var row in rows)
      {
        UaDataWelratorElementNode node = row.GetService<IDataNode>() as UaDataWelratorElementNode;
        childNodes.Add(node);
      }

      return childNodes;
    }

    public static IBrowsableRow GetRootFolder(WelratorInterfaceNodeTypes nodeType,
      IServiceProvider service)
    {
      return FindFolder(nodeType, service);
    }

    /// <summary>
    /// True only when the folder for nodeType exists, has a non-empty core object id, and that id
    /// equals id under case-sensitive ordinal comparison.
    /// </summary>
    public static bool IsTagTableFolder(string id,
      WelratorInterfaceNodeTypes nodeType,
      IServiceProvider service)
    {
      string coreObjectId = FindFolder(nodeType, service)?.GetCoreObjectId();

      if (string.IsNullOrEmpty(coreObjectId))
      {
        return false;
      }

      return coreObjectId.Equals(id);
    }

    public static bool IsFolderType(string id,
      WelratorInterfaceNodeTypes nodeType,
      IServiceProvider service)
    {
      string coreObjectId = FindFolder(nodeType, service)?.GetCoreObjectId();

      if (string.IsNullOrEmpty(coreObjectId))
      {
        return false;
      }

      return coreObjectId.Equals(id);
    }

    public static IEnumerable<IBrowsableRow> GetFirstLevelExpandedRows(WelratorInterfaceNodeTypes nodeType,
      IServiceProvider service)
    {
      var root = FindFolder(nodeType, service);
      // If no row matches nodeType, or the row has no element row service, null is returned.
      return root?.GetService<ISimaticInterfaceElementRow>()?.CurrentExpandedRows();
    }

    /// <summary>
    /// Any null link in the chain from provider to grid to collection yields null. If several rows
    /// report the same node type, the first row in the collection wins.
    /// </summary>
    public static IBrowsableRow FindFolder(WelratorInterfaceNodeTypes nodeType, IServiceProvider service)
    {
      var collection = service?.GetService<IBrowsableGrid>()?.GetCollection()?.OfType<IBrowsableRow>();
      return collection?.FirstOrDefault(row => GetNodeType(row) == nodeType);
    }

    /// <summary>
    /// A row that does not offer the enum as a service reports NotSpecified. So
    /// FindFolder(NotSpecified) matches the first row that lacks such a service.
    /// </summary>
    public static WelratorInterfaceNodeTypes GetNodeType(IBrowsableRow row)
    {
      var obj = row.GetService(typeof(WelratorInterfaceNodeTypes));
      if (obj == null)
      {
        return WelratorInterfaceNodeTypes.NotSpecified;
      }

      return (WelratorInterfaceNodeTypes) obj;
    }

    /// <summary>
    /// For a member whose access path is deeper than one level and which has a first-level member,
    /// the whole subtree is searched first. The direct children of dataNode are then always
    /// scanned, and a match among them overwrites the earlier result. dataNode must be a
    /// UaDataWelratorElementNode: the as-cast would otherwise pass null to the helpers, and they
    /// dereference it.
    /// </summary>
    public static void FindSimaticElementNode(IDataNode dataNode,
      IMember member,
      ref UaDataWelratorElementNode found)
    {
      if (member == null)
      {
        return;
      }

      if (dataNode == null)
      {
        return;
      }

      if (member.AccessPath.Depth > 1 && member.FirstLevelMember != null)
      {
        FindSimaticElementNodeRecursiveImpl(dataNode as UaDataWelratorElementNode, member.LidPath, ref found);
      }

      FindSimaticElementNodeImpl(dataNode as UaDataWelratorElementNode, member.LidPath, ref found);
    }

    /// <summary>
    /// Builds the core-object element node through the factory and then wraps it with
    /// configurationObjectId. A factory result of another type reaches the wrapper as null.
    /// </summary>
    public static UaDataWelratorElementNode CreateSimaticElementNode(ICoreObject coreObject,
      IElementNode parentNode,
      ICoreObject rootNode,
      string configurationObjectId,
      IServiceFactory serviceFactory)
    {
      return CreateSimaticElementNode(CreateCoreObjectElementNode(coreObject, parentNode, rootNode,
          configurationObjectId, serviceFactory),
        configurationObjectId);
    }

    public static UaDataWelratorElementNode CreateSimaticElementNode(StructureItemElementNode structureItemElementNode,
      string configurationObjectId)
    {
      return new UaDataWelratorElementNode(configurationObjectId, structureItemElementNode, false);
    }

    public static UaDataWelratorElementNode CreateSimaticElementNode(CoreObjectElementNode coreObjectElementNode,
      string configurationObjectId)
    {
      return new UaDataWelratorElementNode(configurationObjectId, coreObjectElementNode, false);
    }

    /// <summary>
    /// The as-cast yields null when the factory returns a node that is not a
    /// StructureItemElementNode.
    /// </summary>
    public static StructureItemElementNode CreateStructureItemElementNode(IStructureItem structureElement,
      IElementNode parentNode,
      ICoreObject rootNode,
      string configurationObjectId,
      IServiceFactory serviceFactory)
    {
      return ElementNodeFactory.CreateStructureItemNode(structureElement, parentNode,
          rootNode,
          configurationObjectId,
          serviceFactory) as
        StructureItemElementNode;
    }

    public static StructureItemElementNode CreateStructureItemElementNode(ICoreObject coreObject,
      IElementNode parentNode,
      ICoreObject rootNode,
      string configurationObjectId,
      IServiceFactory serviceFactory)
    {
      IStructureItem structureElement = coreObject.GetService<IStructureItem>();
      string s = structureElement != null ? structureElement.GetQuotedNamePath() : string.Empty;

      return ElementNodeFactory.CreateStructureItemNode(coreObject, parentNode,
          rootNode,
          configurationObjectId,
          serviceFactory) as
        StructureItemElementNode;
    }

    /// <summary>
    /// The as-cast yields null when the factory result is not a CoreObjectElementNode.
    /// </summary>
    public static CoreObjectElementNode CreateCoreObjectElementNode(ICoreObject coreObject,
      IElementNode parentNode,
      ICoreObject rootNode,
      string configurationObjectId,
      IServiceFactory serviceFactory)
    {
      IStructureItem structureElement = coreObject.GetService<IStructureItem>();
      string s = structureElement != null ? structureElement.GetQuotedNamePath() : string.Empty;

      return ElementNodeFactory.Create(coreObject, parentNode, rootNode, configurationObjectId,
          serviceFactory) as
        CoreObjectElementNode;
    }

    /// <summary>
    /// Returns false for a null, deleted or deleting object, for a null list or for an empty id.
    /// Otherwise it compares ids ordinally and skips elements without an id. For example, an object
    /// whose Id gives "42" and an element whose core object id is "42" yield true.
    /// </summary>
    public static bool DoesElementExist(IEnumerable<UaDataWelratorElementNode> elements, ICoreObject coreObject)
    {
      if (coreObject == null)
      {
        return false;
      }

      if (coreObject.IsDeleted || coreObject.IsDeleting)
      {
        return false;
      }

      if (elements == null)
      {
        return false;
      }

      string newChildId = coreObject.Id.ToString();
      if (string.IsNullOrEmpty(newChildId))
      {
        return false;
      }

      foreach (UaDataWelratorElementNode existingChild in elements)
      {
        string existingChildId = existingChild.GetCoreObjectId();
        if (string.IsNullOrEmpty(existingChildId))
        {
          continue;
        }

        if (existingChildId.Equals(newChildId))
        {
          return true;
        }
      }

      return false;
    }

    public static bool HasDictionaries([NotNull] IInterfaceListHandler handler)
    {
      // True if at least one list node is a Dictionary<string, IInterfaceListHandler>. An empty
      // list gives false.
      return handler.GetListNodes().OfType<Dictionary<string, IInterfaceListHandler>>().Any();
    }

    public static bool HasPlainListDataNodes([NotNull] IInterfaceListHandler handler)
    {
      return handler.GetListNodes().OfType<IDataNode>().Any();
    }

    public static IEnumerable<IDataNode> FindDataNodes([NotNull] IDataNode rootNode, [NotNull] string nodeName)
    {
      return rootNode.FindDataNodes(nodeName);
    }

    public static bool HasElements([NotNull] IDataNode rootNode, [NotNull] string nodeName, [NotNull] string type)
    {
      return rootNode.HasCoreObjectsOfType(nodeName, type);
    }

    public static string FindNodeType(WelratorInterfaceNodeTypes nodeType)
    {
      if (!NodeNames.ContainsKey(nodeType))
      {
        return string.Empty;
      }

      return NodeNames[nodeType];
    }

    /// <summary>
    /// Returns true when the parser finds no item for quotedPath and false when it finds one. A
    /// null parser leaves item null and so gives true.
    /// </summary>
    public static bool CheckItemExist(IStructureItemParserService parser,
      string configurationObjectId,
      string quotedPath)
    {
      string query = quotedPath;
      IStructureItem item = null;
      parser?.TryFindStructuredItemByService(configurationObjectId, query, ref item);

      if (item == null)
      {
        return true;
      }

      return false;
    }

    public static ICoreObject FindCoreObjectsRoot(ICoreObject coreObject,
      string pathId)
    {
      return FindCoreObjectsRootImpl(coreObject, pathId);
    }

    /// <summary>
    /// checkValid is tried on the starting object first, and that object is returned if it passes.
    /// Otherwise only its ancestors are collected and filtered by pathId. A null checkValid gives
    /// null.
    /// </summary>
    public static ICoreObject FindCoreObjectsRoot(ICoreObject coreObject,
      string pathId,
      Func<ICoreObject, bool> checkValid)
    {
      return FindCoreObjectsRootImpl(coreObject, pathId, checkValid);
    }

    /// <summary>
    /// Scans only the direct children and does not stop at a match, so the last matching child
    /// wins.
    /// </summary>
    private static void FindSimaticElementNodeImpl(UaDataWelratorElementNode node,
      IReadOnlyList<uint> lidPath,
      ref UaDataWelratorElementNode found)
    {
      foreach (UaDataWelratorElementNode child in node.Children)
      {
        if (LidPath.Equal(child.LidPath, lidPath))
        {
          found = child;
        }
      }
    }

    /// <summary>
    /// Depth-first pre-order search. Once found is set, the found == null guards block further
    /// assignments, so the first match visited wins. If the caller passes a non-null found, nothing
    /// is assigned.
    /// </summary>
    private static void FindSimaticElementNodeRecursiveImpl(UaDataWelratorElementNode node,
      IReadOnlyList<uint> lidPath,
      ref UaDataWelratorElementNode found)
    {
      if (LidPath.Equal(node.LidPath, lidPath) &&
          found == null)
      {
        found = node;
        return;
      }

      foreach (UaDataWelratorElementNode child in node.Children)
      {
        if (LidPath.Equal(child.LidPath, lidPath) &&
            found == null)
        {
          found = child;
          return;
        }

        FindSimaticElementNodeRecursiveImpl(child, lidPath, ref found);
      }
    }

    /// <summary>
    /// Only rows that CurrentExpandedRows reports are visited. A row without the element-row
    /// service ends that branch.
    /// </summary>
    private static void FindBrowsableNodeRecursiveImpl(IBrowsableRow row,
      IReadOnlyList<uint> lidPath,
      ref IBrowsableRow found)
    {
      if (LidPath.Equal(row.LidPath(), lidPath) &&
          found == null)
      {
        found = row;
        return;
      }

      var children = GetBrowsableChildren(row);
      if (children == null)
      {
        return;
      }

      foreach (var child in children)
      {
        if (LidPath.Equal(child.LidPath(), lidPath) &&
            found == null)
        {
          found = child;
          return;
        }

        FindBrowsableNodeRecursiveImpl(child, lidPath, ref found);
      }
    }

    /// <summary>
    /// Searches only the first level, comparing each row's data-node core object id ordinally with
    /// id. Rows without an id are skipped.
    /// </summary>
    private static IBrowsable FindCorrespoindingRowFromCoreObjectImpl(WelratorInterfaceNodeTypes nodeType,
      IServiceProvider service,
      string id)
    {
      if (string.IsNullOrEmpty(id))
      {
        return null;
      }

      var expandedRows = GetFirstLevelExpandedRows(nodeType, service);
      if (expandedRows == null)
      {
        return null;
      }

      foreach (var expandedRow in expandedRows)
      {
        string expandedRowId = (expandedRow.GetService<IDataNode>() as UaDataWelratorElementNode)?.GetCoreObjectId();
        if (string.IsNullOrEmpty(expandedRowId))
        {
          continue;
        }

        if (expandedRowId.Equals(id))
        {
          return expandedRow;
        }
      }

      return null;
    }

    /// <summary>
    /// An empty id gives null, and the folder's own id gives the folder row. A first-level row with
    /// a matching id is returned at once. Otherwise its subtree is searched, and the loop goes on
    /// to the following first-level rows.
    /// </summary>
    private static IBrowsableRow FindCorrespondingRowFromCoreObjectRecursiveImpl(WelratorInterfaceNodeTypes nodeType,
      IServiceProvider service,
      string id)
    {
      if (string.IsNullOrEmpty(id))
      {
        return null;
      }

      if (IsFolderType(id, nodeType, service))
      {
        return GetRootFolder(nodeType, service);
      }

      var expandedRows = GetFirstLevelExpandedRows(nodeType, service);
      if (expandedRows == null)
      {
        return null;
      }

      IBrowsableRow found = null;
      foreach (var expandedRow in expandedRows)
      {
        string expandedRowId = expandedRow.GetCoreObjectId();
        if (!string.IsNullOrEmpty(expandedRowId) &&
            expandedRowId.Equals(id))
        {
          return expandedRow;
        }

        // Unlike the LID-path variant, the id helper assigns on every match. With duplicate ids, a
        // match in a later subtree overwrites one found earlier.
        FindBrowsableNodeRecursiveImpl(expandedRow, id, ref found);
      }

      return found;
    }

    private static void FindBrowsableNodeRecursiveImpl(IBrowsableRow row,
      string id,
      ref IBrowsableRow found)
    {
      // A match returns without visiting the row's children, but the caller's loop still continues
      // over the remaining siblings.
      if (EqualCoreObjectIds(row, id))
      {
        found = row;
        return;
      }

      var children = GetBrowsableChildren(row);
      if (children == null)
      {
        return;
      }

      foreach (var child in children)
      {
        if (EqualCoreObjectIds(child, id))
        {
          found = child;
          return;
        }

        FindBrowsableNodeRecursiveImpl(child, id, ref found);
      }
    }

    /// <summary>
    /// Returns false for an empty id, a null row or a row without a core object id. Otherwise the
    /// comparison is case-sensitive and ordinal.
    /// </summary>
    private static bool EqualCoreObjectIds(IBrowsableRow row, string id)
    {
      if (string.IsNullOrEmpty(id))
      {
        return false;
      }

      var rowId = row?.GetCoreObjectId();
      if (string.IsNullOrEmpty(rowId))
      {
        return false;
      }

      return rowId.Equals(id);
    }

    /// <summary>
    /// The == operator on interface-typed operands compares references, so an equal but distinct
    /// row object counts as unavailable.
    /// </summary>
    private static bool IsRowAvailable(IEnumerable<IBrowsableRow> rows, IBrowsableRow rowToCheck)
    {
      return rows.Any(row => row == rowToCheck);
    }

    /// <summary>
    /// Returns null for a null element or for one that does not expose ISimaticInterfaceElementRow.
    /// </summary>
    private static IEnumerable<IBrowsableRow> GetBrowsableChildren(IBrowsable browsableElement)
    {
      var srIbRow = browsableElement?.GetService<ISimaticInterfaceElementRow>();
      return srIbRow?.CurrentExpandedRows();
    }

    /// <summary>
    /// The list runs from coreObject itself up to its topmost ancestor. TryFindRootImpl keeps the
    /// last match, so the outermost object with a matching subtype is returned. For example, with
    /// the chain X("A") → P("B") → Q("A"), pathId "A" gives Q.
    /// </summary>
    private static ICoreObject FindCoreObjectsRootImpl(ICoreObject coreObject, string pathId)
    {
      List<Path> path = new List<Path>();
      FindCoreObjectsRootRecImpl(coreObject, ref path);

      return TryFindRootImpl(path, pathId);
    }

    private static ICoreObject FindCoreObjectsRootImpl(ICoreObject coreObject, string pathId,
      Func<ICoreObject, bool> checkValid)
    {
      if (checkValid == null)
      {
        return null;
      }

      if (checkValid(coreObject))
      {
        return coreObject;
      }

      List<Path> path = new List<Path>();
      FindCoreObjectsRootRecImpl(coreObject.GetParent(), ref path);

      return TryFindRootImpl(path, pathId);
    }

    /// <summary>
    /// Each matching entry replaces result, so the entry latest in the list wins. When nothing
    /// matches, the result is null.
    /// </summary>
    private static ICoreObject TryFindRootImpl(IEnumerable<Path> path,
      string pathId)
    {
      ICoreObject result = null;
      foreach (var item in path.Where(item => item.PathId.Equals(pathId)))
      {
        result = item.CoreObject;
      }

      return result;
    }


    /// <summary>
    /// Appends the object and then moves to its parent until GetParent yields null. The list
    /// therefore ends with the topmost ancestor.
    /// </summary>
    private static void FindCoreObjectsRootRecImpl(ICoreObject dataBlock, ref List<Path> path)
    {
      while (true)
      {
        if (dataBlock == null)
        {
          return;
        }

        path.Add(new Path(dataBlock.GetSubType(), dataBlock));
        dataBlock = dataBlock.GetParent();
      }
    }
  }
}
