/*
 * Builds a table that maps each grid support interface type to the object that provides it, and
 * answers the grid's lookups from that table. All six supporters are created once in the
 * constructor, so they live as long as this options object.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CommonGridSupport;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport.Support;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport
{
    /// <summary>
    /// Grid behaviours for the server interface editor view.
    /// </summary>
    internal class ServerEditorGridSupportOptions : IGridSupportOptions
    {
        /// <summary>
        /// The view id given to the context menu support.
        /// </summary>
        private const string s_ServerEditorViewId = @"OpcUaServerEditorView";

        private readonly Dictionary<object, object> m_Supporters = new Dictionary<object, object>();

        public ServerEditorGridSupportOptions(IView view, IBrowsableCollection rootObjects, IBrowsableProvider browsableProvider)
        {
            // Column support gets no arguments. Browsing support is the only one given the root
            // objects and browsable provider, and menu support the only one given the view.
            m_Supporters.Add(typeof(IColumnSupport), new OpcUaServerEditorColumnSupport(null, null));
            m_Supporters.Add(typeof(IInitializationSupport), new OpcUaServerEditorInitializationSupport());
            m_Supporters.Add(typeof(IBrowsingSupport), new OpcUaEditorBrowsingSupport(rootObjects, browsableProvider));
            m_Supporters.Add(typeof(ICustomViewDataSupport), new OpcUaServerEditorCustomViewDataSupport());
            m_Supporters.Add(typeof(IContextMenuSupport), new OpcUaServerEditorMenuSupport(view, s_ServerEditorViewId));
            m_Supporters.Add(typeof(IToolTipSupport), new OpcUaServerEditorToolTipSupport());
        }

        public object FindSupporter(Type supporter)
        {
            // Lookup uses the exact Type key. A type not added above, including a base or derived
            // interface, gives null instead of throwing.
            return !m_Supporters.ContainsKey(supporter) ? null : m_Supporters[supporter];
        }
    }
}
