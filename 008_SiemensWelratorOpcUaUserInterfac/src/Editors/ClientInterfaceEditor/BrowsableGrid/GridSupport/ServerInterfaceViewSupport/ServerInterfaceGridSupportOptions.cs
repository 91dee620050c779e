/*
 * Builds the set of grid supporters for the server interface view and lets the grid framework look
 * them up by interface type. The constructor registers eight supporters under their interface
 * Types. Columns, initialization and drag and drop use the general editor or server interface
 * types, while the rest match the reader/writer list. FindSupporter returns the registered
 * instance or null.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.ServerInterfaceViewSupport
{
  using System;
  using System.Collections.Generic;

  using Automation.Basics.Browsing;
  using Automation.FrameApplication;
  using Automation.FrameApplication.BrowsableGridSupport;
  using Automation.FrameApplication.BrowsableGridSupport.ViewData;
  using CommonGridSupport;
  using Welrator.OpcUa.BusinessLogic.Grid;
  using UserInterface.Proxies;

  internal class ServerInterfaceGridSupportOptions : IGridSupportOptions
  {
    #region Fields
    private readonly Dictionary<object, object> m_Supporters = new Dictionary<object, object>();
    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="ServerInterfaceGridSupportOptions"/> class.
    /// </summary>
    /// <param name="view">The view.</param>
    /// <param name="rootObjects">The root objects.</param>
    /// <param name="browsableProvider">The browsable provider.</param>
    public ServerInterfaceGridSupportOptions(IView view, IBrowsableCollection rootObjects, IBrowsableProvider browsableProvider)
    {
      // General editor column support, which takes the view, is used here together with the
      // general editor initialization.
      m_Supporters.Add(typeof(IColumnSupport), new OpcUaEditorColumnSupport(view, null, null));
      m_Supporters.Add(typeof(IBrowsingSupport), new OpcUaEditorBrowsingSupport(rootObjects, browsableProvider));
      m_Supporters.Add(typeof(ISortingSupport), new OpcUaEditorSortingSupport());
      m_Supporters.Add(typeof(IInitializationSupport), new OpcUaEditorInitialization());

      m_Supporters.Add(typeof(ICustomViewDataSupport), new OpcUaEditorCustomViewDataSupport(view));
      m_Supporters.Add(typeof(IToolTipSupport), new OpcUaEditorToolTipSupport());
      // Drag and drop works through a ServerInterfaceDataProxy built on the view, which supplies
      // the clipboard data, the data object and the default drop target.
      m_Supporters.Add(typeof(IDragDropSupport), new ServerInterfaceDragDropSupport(new ServerInterfaceDataProxy(view)));
      m_Supporters.Add(typeof(IContextMenuSupport), new OpcUaEditorMenuSupport(view, "OpcUaEditorView2"));
    }
    #endregion

    #region Interface
    #region Public methods
    /// <summary>
    /// An unregistered Type yields null instead of throwing KeyNotFoundException.
    /// </summary>
    public object FindSupporter(Type supporter)
    {
      return !m_Supporters.ContainsKey(supporter) ? null : m_Supporters[supporter];
    }
    #endregion
    #endregion
  }
}
