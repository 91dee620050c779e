namespace Siemens.Welrator.OpcUa.UserInterface.Proxies
{
  using System;
  using System.Drawing;

  using Siemens.Automation.Basics;
  using Siemens.Automation.Basics.Browsing;
  using Siemens.Automation.FrameApplication;
  using Siemens.Automation.ObjectFrame;
  using Siemens.Automation.UI.Controls.Grid;
  using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
  using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
  using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.TreeView;
  using Siemens.Welrator.OpcUa.UserInterface.Observer;
  using Siemens.Welrator.OpcUa.UserInterface.Services;
  using Siemens.Welrator.OpcUa.UserInterface.Views;

  /// <summary>
  /// Proxy class which gives access to the data of the editor to the generic tree view implementation
  /// </summary>
  internal class TreeViewDataProxy : ITreeViewDragDropSupportDataProvider, IServiceProvider
  {
    /// <summary>
    /// Reference to the current view
    /// </summary>
    private readonly IView m_View;
    
    #region constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="TreeViewDataProxy"/> class.
    /// </summary>
    /// <param name="view">Active view</param>
    public TreeViewDataProxy(IView view) 
    {
      m_View = view;
    }
    #endregion


    #region ITreeViewDragDropSupportDataProvider interface

    /// <summary>
    /// Determines whether [is read only].
    /// </summary>
    /// <returns>
    /// 	<c>true</c> if [is read only]; otherwise, <c>false</c>.
    /// </returns>
    public bool IsReadOnly()
    {
      // The cast throws InvalidCastException if the view does not implement IServiceProvider; a
      // missing service only yields null.
      IWorkingContext workingContext = ((IServiceProvider)m_View).GetService(typeof(IWorkingContext)) as IWorkingContext;

      ICorePersistence corePersistence = null;
      if (workingContext != null)
      {
        IDlcManager dlcManager = workingContext.DlcManager;
        corePersistence = 
          dlcManager?.Load("Siemens.Automation.ObjectFrame.CorePersistence") as ICorePersistence;
      }

      // With no working context, no DLC manager or no loadable core persistence, the project
      // counts as writable.
      return corePersistence?.IsReadOnly ?? false;
    }

    /// <summary>
    /// Gets the browsable at.
    /// </summary>
    /// <param name="grid">The grid.</param>
    /// <param name="globalPoint">The global point.</param>
    /// <returns></returns>
    public IDataNode GetTargetNode(IGrid grid, Point globalPoint)
    {
      IBrowsable browsable = GetBrowsableAt(grid, globalPoint);

      OpcTreeNode node = browsable as OpcTreeNode;
      if (node == null)
      {
        // Hits on empty space or on rows that are not OPC tree nodes give no target.
        return null;
      }

      IDataNode dataNode = node.DataNode;
      if (dataNode == null)
      {
        return null;
      }

      string type = dataNode.GetType().ToString();

      // The match is on the runtime type's full name, namespace included, upper-cased, so any type
      // whose namespace or name contains READ lands here. The READ check runs before WRITE and
      // METHOD, so a name holding several of these is decided by the first match.
      if (type.ToUpper().Contains("READ"))
      {
        if (dataNode is IReadListFolder)
        {
          return dataNode;
        }
        else
        {
          // A node inside a read list yields its parent, which is taken to be the list folder. If
          // the parent is not an IDataNode, the result is null and no drop target exists.
          return dataNode.Parent as IDataNode;
        }
      }

      if (type.ToUpper().Contains("WRITE"))
      {
        if (dataNode is IWriteListFolder)
        {
          return dataNode;
        }
        else
        {
          return dataNode.Parent as IDataNode;
        }
      }

      if (type.ToUpper().Contains("METHOD"))
      {
        if (dataNode is IMethodListFolder)
        {
          return dataNode;
        }
        else
        {
          return dataNode.Parent as IDataNode;
        }
      }

      // Nodes whose type names carry none of READ, WRITE or METHOD are never drop targets.
      return null;
    }

    /// <summary>
    /// Gets the default drop target for the specified view id.
    /// </summary>
    /// <param name="viewId">View id of the source view.</param>
    /// <returns>
    /// Selection dependend target object
    /// </returns>
    public IBrowsable GetDefaultDropTarget(string viewId)
    {
      return ClientDefaultDropTarget.GetDefaultDropTarget(m_View, viewId);
    }

    /// <summary>
    /// Send a notification event
    /// </summary>
    /// <param name="notification">The event to send/notify.</param>
    public void SendNotification(IEventNotification notification)
    {
      // Without an event observer registered on the view, the notification is dropped silently.
      EventObserver?.Notify(notification);
    }
    #endregion

    /// <summary>
    /// Gets the service.
    /// </summary>
    /// <param name="serviceType">Type of the service.</param>
    /// <returns>
    /// The service instance
    /// </returns>
    public object GetService(Type serviceType)
    {
      if (serviceType == typeof(IDragDropNodeService))
      {
        // A new service instance is created on every request, bound to the view passed at
        // construction.
        return new DragDropNodeService(m_View);
      }
      // Any other service type yields null, so callers must handle a missing service.
      return null;
    }


    /// <summary>
    /// Gets the browsable at.
    /// </summary>
    /// <param name="grid">The grid instance.</param>
    /// <param name="globalPoint">The global point.</param>
    /// <returns>
    /// Browsable instance
    /// </returns>
    private static IBrowsable GetBrowsableAt(IGrid grid, Point globalPoint)
    {
      return RowPositionEvaluator.GetBrowsableAt(grid, globalPoint);
    }

    /// <summary>
    /// Gets the browsable grid.
    /// </summary>
    /// <value>
    /// The browsable grid.
    /// </value>
    private IBrowsableGrid BrowsableGrid
    {
      get
      {
        // Looked up anew on every access. The null-conditional guards only a null view, not a view
        // lacking IServiceProvider.
        return ((IServiceProvider)m_View)?.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid;
      }
    }

    /// <summary>
    /// Gets the event observer.
    /// </summary>
    /// <value>
    /// The event observer.
    /// </value>
    private IEventObserver EventObserver
    {
      get 
      {
        return ((IServiceProvider)m_View)?.GetService(typeof(IEventObserver)) as IEventObserver;
      }
    }
  }
}
