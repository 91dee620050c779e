/*
 * Builds the table of grid helpers that the element viewer's browsable grid asks for, with one
 * helper per supporter interface type. The constructor fills the table once from the view and the
 * browsing sources. The grid then calls FindSupporter with an interface type and gets the matching
 * helper, or null if none is registered.
 */
using System;
using System.Collections.Generic;

using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CommonGridSupport;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport.Support;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Support;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport
{
    internal class ElementViewerGridSupportOptions : IGridSupportOptions
    {
        /// <summary>
        /// Passed to the context menu support. It is the same text that
        /// OpcUaSimaticElementsView.GetViewName returns, so menu handling and view registration
        /// refer to the same view.
        /// </summary>
        private const string s_ElementViewerViewId = @"OpcUaWelratorEditorView_2";

        /// <summary>
        /// Keyed by the supporter interface Type. Dictionary.Add throws on a repeated key, so each
        /// interface may be registered only once.
        /// </summary>
        private readonly Dictionary<object, object> m_Supporters = new Dictionary<object, object>();

        public ElementViewerGridSupportOptions(IView view, IBrowsableCollection rootObjects, IBrowsableProvider browsableProvider)
        {
            m_Supporters.Add(typeof(IColumnSupport), new OpcUaElementViewerColumnSupport(null, null));
            m_Supporters.Add(typeof(IInitializationSupport), new OpcUaServerEditorInitializationSupport());
            m_Supporters.Add(typeof(IBrowsingSupport), new OpcUaEditorBrowsingSupport(rootObjects, browsableProvider));
            m_Supporters.Add(typeof(ICustomViewDataSupport), new OpcUaSimaticElementViewerCustomViewDataSupport());
            m_Supporters.Add(typeof(IContextMenuSupport), new OpcUaServerEditorMenuSupport(view, s_ElementViewerViewId));
            m_Supporters.Add(typeof(IToolTipSupport), new OpcUaServerEditorToolTipSupport());
            m_Supporters.Add(typeof(IDragDropSupport), new OpcUaElementViewerDragDropSupport(new OpcUaElementViewerDragDropDataProvider(view)));
        }

        /// <summary>
        /// Looks up the exact Type key. It returns null for any interface other than the seven
        /// registered in the constructor.
        /// </summary>
        public object FindSupporter(Type supporter)
        {
            return !m_Supporters.ContainsKey(supporter) ? null : m_Supporters[supporter];
        }
    }
}
