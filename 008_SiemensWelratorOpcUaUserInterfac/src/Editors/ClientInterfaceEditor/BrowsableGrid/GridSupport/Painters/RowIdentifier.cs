/*
 * Answers yes/no questions about a grid row by casting it to a row type that carries a data node
 * and reading that node's flags. A null row, a row of another type or a missing data node yields
 * false, except in IsValid, which yields true.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.Painters
{
  using Automation.Basics.Browsing;
  using Common.BrowsableGrid.DataModel.Row;
  using DataModel.OpcCommonGrid;
  using DataModel.TreeView;
  using Welrator.OpcUa.BusinessLogic.Nodes;
  using Welrator.OpcUa.BusinessLogic.TreeView;

  internal static class RowIdentifier
  {
    #region Interface
    /// <summary>
    /// True only when the row's data node is of type T. For example, IsTypeof&lt;ListDataNode&gt;
    /// on a row that is not a CommonGridRow gives false.
    /// </summary>
    public static bool IsTypeof<T>(IBrowsable rowIdent) where T : class
    {
      var dataNode = (rowIdent as CommonGridRow)?.DataNode;
      return (dataNode as T) != null;
    }

    public static bool IsFolder(IBrowsable rowIdent)
    {
      return (rowIdent as CommonGridRow)?.DataNode?.IsFolder == true;
    }

    public static bool IsVariable(IBrowsable rowIdent)
    {
      return (rowIdent as CommonGridRow)?.DataNode?.IsVariable == true;
    }

    public static bool IsMethod(IBrowsable rowIdent)
    {
      return (rowIdent as CommonGridRow)?.DataNode?.IsMethod == true;
    }

    public static bool IsInputOrOutputArgumentFolder(IBrowsable rowIdent)
    {
      var dataNode = (rowIdent as CommonGridRow)?.DataNode;

      bool isInputOrOutputArgument = dataNode?.IsInputArgument == true || dataNode?.IsOutputArgument == true;

      return isInputOrOutputArgument;
    }

    public static bool IsArgument(IBrowsable rowIdent)
    {
      return (rowIdent as CommonGridRow)?.DataNode?.IsArgument == true;
    }

    /// <summary>
    /// These two cast to OpcUaCommonGridRow rather than CommonGridRow, so only rows of that type
    /// can return true.
    /// </summary>
    public static bool IsObject(IBrowsable rowIdent)
    {
      return (rowIdent as OpcUaCommonGridRow)?.DataNode?.IsObject == true;
    }

    public static bool IsProperty(IBrowsable rowIdent)
    {
      return (rowIdent as OpcUaCommonGridRow)?.DataNode?.IsProperty == true;
    }

    public static bool IsRowEmpty(IBrowsable rowIdent)
    {
      var row = rowIdent as CommonGridRow;
      if (row == null)
      {
        return false;
      }

      return row.IsEmptyRow;
    }

    public static bool IsRowProxy(IBrowsable browsable)
    {
      return browsable is OpcUaGridRowProxy;
    }

    /// <summary>
    /// A row that is not an OpcTreeNode, or has no TreeNodeNameAdapter for "TreeViewNodeColumn",
    /// counts as valid, so painters do not give it the error color.
    /// </summary>
    public static bool IsValid(IBrowsable browsable)
    {
      var treeNodeTreeNodeNameAdapter = (browsable as OpcTreeNode)?.GetPropertyAdapter("TreeViewNodeColumn") as TreeNodeNameAdapter;
      return treeNodeTreeNodeNameAdapter == null ? true : treeNodeTreeNodeNameAdapter.IsValid();
    }

    /// <summary>
    /// dataNode is null whenever the result is false.
    /// </summary>
    public static bool IsListNode(IBrowsable rowIdent, out ListDataNode dataNode)
    {
      var row = rowIdent as OpcUaCommonGridRow;
      dataNode = row?.DataNode as ListDataNode;
      return dataNode != null;
    }
    #endregion
  }
}
