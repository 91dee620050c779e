/*
 * Builds the set of grid supporters for the reader/writer list view and lets the grid framework
 * look them up by interface type. The constructor registers eight supporters, each under the Type
 * of the interface it serves. The reader/writer-specific ones cover columns, initialization and
 * drag and drop, and the others are the shared editor supporters. FindSupporter returns the
 * instance registered under the requested Type, or null for any other type.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.ReadWriteListSupport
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

  internal class ReadWriteListSupportOptions : IGridSupportOptions
  {
    #region Fields
    /// <summary>
    /// Keys are interface Type objects, each added once; Dictionary.Add throws if the same key is
    /// added twice.
    /// </summary>
    private readonly Dictionary<object, object> m_Supporters = new Dictionary<object, object>();
    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="ReadWriteListSupportOptions"/> class.
    /// </summary>
    /// <param name="view">The view.</param>
    /// <param name="rootObjects">The root objects.</param>
    /// <param name="browsableProvider">The browsable provider.</param>
    public ReadWriteListSupportOptions(IView view, IBrowsableCollection rootObjects, IBrowsableProvider browsableProvider)
    {
      // Column support is created with null for both arguments.
      m_Supporters.Add(typeof(IColumnSupport), new OpcUaReaderWriterColumnSupport(null, null));
      m_Supporters.Add(typeof(IBrowsingSupport), new OpcUaEditorBrowsingSupport(rootObjects, browsableProvider));
      m_Supporters.Add(typeof(ISortingSupport), new OpcUaEditorSortingSupport());
      m_Supporters.Add(typeof(IInitializationSupport), new OpcUaReaderWriterViewInitialization());

      m_Supporters.Add(typeof(ICustomViewDataSupport), new OpcUaEditorCustomViewDataSupport(view));
      m_Supporters.Add(typeof(IToolTipSupport), new OpcUaEditorToolTipSupport());
      // Drag and drop reaches the view through a ReadWriterViewDataProxy, which acts as the
      // provider that ReadWriteDragDropSupport queries for read-only state, indexes and services.
      m_Supporters.Add(typeof(IDragDropSupport), new ReadWriteDragDropSupport(new ReadWriterViewDataProxy(view)));
      m_Supporters.Add(typeof(IContextMenuSupport), new OpcUaEditorMenuSupport(view, "OpcUaEditorView1"));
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
