using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Welrator.OpcUa.UserInterfaceCommon.Proxies;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CommonGridSupport;
using Siemens.Welrator.OpcUa.UserInterface.Proxies;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.GridTreeViewSupport
{
    /// <summary>
    /// This class holds all entry points into the grid.
    /// </summary>
    class GridTreeViewSupportOptions : IGridSupportOptions
    {
        #region Members

        /// <summary>
        /// Dictionary of all supported entry points.
        /// </summary>
        private readonly Dictionary<Object, Object> m_Supporters = new Dictionary<object, object>();

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GridTreeViewSupportOptions"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="rootObjects">The browsable collection.</param>
        /// <param name="browsableProvider">The browsable provider.</param>
        public GridTreeViewSupportOptions(IView view,
                                   IBrowsableCollection rootObjects,
                                   IBrowsableProvider browsableProvider)
        {
            // Keys are the support interface types; FindSupporter looks them up by exact Type, so
            // a derived or other type returns null.
            m_Supporters.Add(typeof(IColumnSupport), new OpcUaTreeViewColumnSupport(null, null, view));
            m_Supporters.Add(typeof(IInitializationSupport), new OpcUaTreeViewInitialization(view));
            m_Supporters.Add(typeof(IBrowsingSupport), new OpcUaEditorBrowsingSupport(rootObjects, browsableProvider));
            m_Supporters.Add(typeof(ISortingSupport), new OpcUaEditorSortingSupport());
            m_Supporters.Add(typeof(ICustomViewDataSupport), new OpcUaTreeViewCustomViewDataSupport(view));
            m_Supporters.Add(typeof(IToolTipSupport), new OpcUaEditorToolTipSupport());
            m_Supporters.Add(typeof(IContextMenuSupport), new OpcUaTreeViewMenuSupport(view));
            // Dictionary.Add throws on a duplicate key, so each support type may be registered
            // only once.
            m_Supporters.Add(typeof(IDragDropSupport), new OpcUaTreeViewDragDropSupport(new TreeViewDataProxy(view)));
        }

        #region IGridSupportOptions Members

        /// <summary>
        /// Find the supporter.
        /// </summary>
        /// <param name="supporter">The supporter.</param>
        /// <returns>The requested supporter object, returns null if not found.</returns>
        public Object FindSupporter(Type supporter)
        {
            // An unregistered support type returns null instead of throwing.
            if (!m_Supporters.ContainsKey(supporter))
            {
                return null;
            }
            return m_Supporters[supporter];
        }

        #endregion
    }
}
