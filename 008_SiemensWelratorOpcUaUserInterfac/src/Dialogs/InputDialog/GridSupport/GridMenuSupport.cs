/*
 * Builds context menus for the dialog grid's row header and body. Both menus come from the view's
 * current selection, not from the cell that was clicked. Each menu is requested from the menu
 * service under a fixed view id, with the selected OpcUaCommonGridRow items and a
 * RequiresInputValidation property set to "false". Every bar item in the menu is then disabled, so
 * the entries are shown but cannot be run. The selection is read through the
 * ILocalSelectionProvider service of the view passed to the constructor.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.GridSupport
{
  /// <summary>
  /// This class provides the initiation of context menu`s. There are for cell / multiCell support.
  /// </summary>
  internal class GridMenuSupport : StandardContextMenuSupport
  {
    private const string s_ViewId = "Siemens.Welrator.OpcUaClientInterface.UserInterface.Dialogs.InputDialog";
    private readonly IView m_View;

    #region Overrides of AbstractContextMenuHandler

    /// <summary>
    /// Only the row header and the body are listed here, so a right-click on the column header
    /// builds no menu through this class.
    /// </summary>
    protected override GridParts OnSensitiveGridParts => GridParts.RowHeader | GridParts.Body;

    #endregion

    #region instance constructors

    /// <summary>
    /// The same id is used as the base handler's view id and as the menu id passed to the menu
    /// service.
    /// </summary>
    public GridMenuSupport(IView view)
      : base(s_ViewId)
    {
      m_View = view;
    }

    #endregion

    protected override IContextMenu OnCreateRowHeaderContextMenu(IGridRowHeader rowHeader, ContextMenuEventArgs e, IMenuService menuService)
    {
      return CreateRowHeaderContextMenu(rowHeader, menuService);
    }

    protected override IContextMenu OnCreateBodyContextMenu(IGrid body, ContextMenuEventArgs e, IMenuService menuService)
    {
      return CreateContextMenuForSelectedComponents(menuService);
    }

    /// <summary>
    /// The clicked row header plays no part; the menu content depends only on the current
    /// selection.
    /// </summary>
    private IContextMenu CreateRowHeaderContextMenu(IGridRowHeader rowHeader, IMenuService menuService)
    {
      // The service is fetched as ILocalSelectionProvider and used through ISelectionProvider. If
      // the view lacks it or it returns no selection, the method returns null and no menu is
      // built.
      var selectProvider = (m_View.GetService(typeof(ILocalSelectionProvider)) as ILocalSelectionProvider) as ISelectionProvider;
      var selectedItems = selectProvider?.GetSelectedComponents();
      if (selectedItems == null) return null;
      // Selected objects of other types are dropped. An empty selection still produces a menu,
      // built from an empty item list.
      var selectedComponents = selectedItems.OfType<OpcUaCommonGridRow>().ToList();
      var specificProperties = new NameObjectCollection();
      specificProperties.Add("RequiresInputValidation", "false");

      var sharedSpecificProperties = specificProperties;
      var items = new List<OpcUaCommonGridRow>(selectedComponents);
      var menu = menuService.CreateContextMenu(s_ViewId, new ArrayList(items), sharedSpecificProperties);
      foreach (var entry in menu)
      {
        var item = entry as IBarItem;
        if (item != null)
        {
          item.ActionItem.Enabled = false;
        }
      }

      return menu;
    }

    /// <summary>
    /// Follows the same steps as the row header menu, and its result does not depend on which body
    /// cell was clicked.
    /// </summary>
    private IContextMenu CreateContextMenuForSelectedComponents(IMenuService menuService)
    {
      var selectionProviders = (m_View.GetService(typeof(ILocalSelectionProvider)) as ILocalSelectionProvider) as ISelectionProvider;
      var selectedItems = selectionProviders?.GetSelectedComponents();
      if (selectedItems == null) return null;
      var selectedComponents = selectedItems.OfType<OpcUaCommonGridRow>().ToList();
      var specificProperties = new NameObjectCollection();
      specificProperties.Add("RequiresInputValidation", "false");

      var sharedSpecificProperties = specificProperties;
      var items = new List<OpcUaCommonGridRow>(selectedComponents);

      var menu = menuService.CreateContextMenu(s_ViewId, new ArrayList(items), sharedSpecificProperties);
      foreach (var entry in menu)
      {
        var item = entry as IBarItem;
        if (item != null)
        {
          item.ActionItem.Enabled = false;
        }
      }

      return menu;
    }
  }
}
