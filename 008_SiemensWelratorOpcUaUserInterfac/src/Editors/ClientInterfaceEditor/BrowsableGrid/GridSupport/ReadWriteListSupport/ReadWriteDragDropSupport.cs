/*
 * Handles drops onto the reader/writer grid through a data provider that supplies read-only state,
 * the drop row index, services and notification sending. Drag enter and drag over show a move
 * effect only when the drag-drop node service reports nodes to drop. On drop, a read-only view
 * rejects the data. Otherwise the provider maps the drop point to a start index, and if that index
 * is not negative the dragged list data nodes are sent as a DragDropEventNotification for the
 * ReaderWriter view. Starting a drag in this grid and leaving it do nothing.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.ReadWriteListSupport
{
  using System;
  using System.Windows.Forms;
  using Automation.Basics.Browsing;
  using Automation.Basics.Extensions;
  using Automation.UI.Controls;
  using Automation.UI.Controls.Grid;
  using Common.BrowsableGrid.GridSupport;
  using Notifications;
  using Services;
  using Welrator.OpcUa.BusinessLogic.Nodes;
  using Welrator.OpcUa.UserInterface.Views;
  using Siemens.Automation.Basics;

  internal class ReadWriteDragDropSupport : CommonDragDropSupport
  {
    #region Fields
    private readonly IReadWriteDragDropSupportDataProvider m_DataProvider;
    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="ReadWriteDragDropSupport"/> class.
    /// </summary>
    /// <param name="viewDataProvider">The view data provider.</param>
    public ReadWriteDragDropSupport(IReadWriteDragDropSupportDataProvider viewDataProvider)
    {
      // A null provider is ignored and the field stays null.
      if (viewDataProvider == null)
      {
        return;
      }
      m_DataProvider = viewDataProvider;
    }
    #endregion

    #region Protected methods
    protected override string GetViewId()
    {
      return "OpcUaEditorView_2";
    }

    protected override IBrowsable GetDefaultDropTarget()
    {
      return m_DataProvider.GetDefaultDropTarget(OnViewId);
    }

    protected override void OnBeginDrag(IGrid body, BeginDragEventArgs args)
    {
    }

    protected override void OnDragDrop(IGrid body, DragEventArgs args)
    {
      if (body == null)
      {
        throw new ArgumentNullException("body", "The parameter 'body' can not be NULL!");
      }
      if (args == null)
      {
        throw new ArgumentNullException("args", "The parameter 'args' can not be NULL!");
      }

      // Checked before any index lookup, so a read-only view never sends a drop notification.
      if (m_DataProvider.IsReadOnly())
      {
        args.Effect = DragDropEffects.None;
        return;
      }

      args.Effect = DragDropEffects.Move;
      // The drop point from DragEventArgs is passed unchanged, and the provider decides how it
      // maps to a row. A negative index means no valid position, so nothing is sent even though
      // the effect is already Move.
      var startIndex = m_DataProvider.GetStartIndex(body, new System.Drawing.Point(args.X, args.Y));
      if (startIndex < 0)
      {
        return;
      }

      // If no IDragDropNodeService is available, the notification carries null as its node list.
      var listDataNodes = m_DataProvider.GetService<IDragDropNodeService>()?.GetListDataNodes(args);
      m_DataProvider.SendNotification(new DragDropEventNotification(listDataNodes, ViewType.ReaderWriter, startIndex));
    }

    /// <summary>
    /// Performs the OnDragEnter event.
    /// </summary>
    /// <param name="body">The grid body.</param>
    /// <param name="args">The <see cref="DragEventArgs"></see> instance.</param>
    protected override void OnDragEnter(IGrid body, DragEventArgs args)
    {
      if (!HasNodesToDrop(args))
      {
        args.Effect = DragDropEffects.None;
        return;
      }
      args.Effect = DragDropEffects.Move;
    }

    protected override void OnDragOver(IGrid body, DragEventArgs args)
    {
      if (!HasNodesToDrop(args))
      {
        args.Effect = DragDropEffects.None;
        return;
      }
      args.Effect = DragDropEffects.Move;
    }

    protected override void OnDragLeave(IGrid body, EventArgs args)
    {
    }
    #endregion

    #region Private methods
    /// <summary>
    /// A missing node service counts as having nothing to drop, which is why enter and over then
    /// show no effect.
    /// </summary>
    private bool HasNodesToDrop(DragEventArgs args)
    {
      var nodeService = m_DataProvider.GetService<IDragDropNodeService>();
      return nodeService != null && nodeService.HasNodesToDrop(args);
    }
    #endregion
  }
}
