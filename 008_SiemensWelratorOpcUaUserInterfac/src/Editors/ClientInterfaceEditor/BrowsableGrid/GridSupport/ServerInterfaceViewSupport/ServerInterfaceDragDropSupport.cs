/*
 * Lets rows be dragged out of the server interface grid. When a drag begins, the proxy receives
 * the outgoing data, the effect is set to Move, and the data object is replaced by one the proxy
 * creates. A drop onto this grid only checks its arguments, and enter, over and leave do nothing,
 * so incoming drags have no handling here.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.ServerInterfaceViewSupport
{
  using Automation.Basics.Browsing;
  using Automation.UI.Controls;
  using Automation.UI.Controls.Grid;
  using System;
  using System.Windows.Forms;
  using Common.BrowsableGrid.GridSupport;
  using Welrator.OpcUa.UserInterface.Proxies;
  using Views;

  internal class ServerInterfaceDragDropSupport : CommonDragDropSupport
  {
    #region Fields
    private readonly IServerInterfaceDataProxy m_DataProxy;
    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="ServerInterfaceDragDropSupport"/> class.
    /// </summary>
    /// <param name="dataProxy">The data proxy.</param>
    public ServerInterfaceDragDropSupport(IServerInterfaceDataProxy dataProxy)
    {
      // A null proxy is ignored and the field stays null.
      if (dataProxy == null)
      {
        return;
      }
      m_DataProxy = dataProxy;
    }
    #endregion

    #region Protected methods
    protected override string GetViewId()
    {
      return "OpcUaEditorView_2";
    }

    protected override void OnBeginDrag(IGrid body, BeginDragEventArgs args)
    {
      // The original data object goes to the proxy before it is replaced by the proxy's own
      // object, so this order must be kept.
      m_DataProxy.SetDataToClipboard(args.DataObject);
      args.Effects = DragDropEffects.Move;
      args.DataObject = m_DataProxy.CreateDataObject();
    }
    #endregion

    #region Interface

    #region Protected methods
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
    }

    /// <summary>
    /// The default drop target comes from the proxy, looked up by OnViewId.
    /// </summary>
    protected override IBrowsable GetDefaultDropTarget()
    {
      return m_DataProxy.GetDefaultDropTarget(OnViewId);
    }

    protected override void OnDragEnter(IGrid body, DragEventArgs args)
    {
    }

    protected override void OnDragOver(IGrid body, DragEventArgs args)
    {
    }

    protected override void OnDragLeave(IGrid body, EventArgs args)
    {
    }
    #endregion
    #endregion
  }
}
