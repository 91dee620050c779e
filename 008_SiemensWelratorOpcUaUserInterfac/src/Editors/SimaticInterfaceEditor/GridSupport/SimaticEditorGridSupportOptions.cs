/*
 * Builds the table of grid helpers for the Simatic editor view and chooses the context menu helper
 * by the server interface type that the view supplies as a service. The constructor reads that
 * type first, then registers six helpers unconditionally and adds at most one context menu helper.
 * FindSupporter later answers the grid's requests by interface type and returns null for anything
 * not registered.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CommonGridSupport;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport.Support;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Support;
using Siemens.Welrator.OpcUa.UserInterface.Editors.WelratorInterfaceEditor.GridSupport.Support;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport
{
    internal class SimaticEditorGridSupportOptions : IGridSupportOptions
    {
        /// <summary>
        /// Both context menu helpers receive this id, so either one is tied to the same editor
        /// view.
        /// </summary>
        private const string s_SimaticEditorViewId = @"OpcUaWelratorEditorView_1";

        private readonly Dictionary<object, object> m_Supporters = new Dictionary<object, object>();

        public SimaticEditorGridSupportOptions(IView view, IBrowsableCollection rootObjects, IBrowsableProvider browsableProvider)
        {
            // Read before anything is registered. If the view supplies no such service, the cast
            // in GetServerInterfaceType throws and no options object is created.
            var serverInterfaceType = GetServerInterfaceType(view);

            m_Supporters.Add(typeof(IColumnSupport), new OpcUaWelratorEditorColumnSupport(null, null));
            m_Supporters.Add(typeof(IInitializationSupport), new OpcUaSimaticEditorInititializationSupport());
            m_Supporters.Add(typeof(IBrowsingSupport), new OpcUaEditorBrowsingSupport(rootObjects, browsableProvider));
            m_Supporters.Add(typeof(ICustomViewDataSupport), new OpcUaWelratorEditorCustomViewDataSupport());
            m_Supporters.Add(typeof(IToolTipSupport), new OpcUaServerEditorToolTipSupport());
            m_Supporters.Add(typeof(IDragDropSupport), new OpcUaSimaticEditorDragDropSupport(new OpcUaSimaticEditorDragDropDataProvider(view)));

            // Only these two values get a context menu helper. For any other value
            // IContextMenuSupport stays unregistered, and FindSupporter returns null for it.
            switch (serverInterfaceType)
            {
                case ServerInterfaceTypes.OpcUaWhichWillBeComing:
                    m_Supporters.Add(typeof(IContextMenuSupport), new OpcUaServerEditorMenuSupport(view, s_SimaticEditorViewId));
                    break;
                case ServerInterfaceTypes.WelratorInterface:
                    m_Supporters.Add(typeof(IContextMenuSupport), new OpcUaSimaticEditorMenuSupport(view, s_SimaticEditorViewId));
                    break;
            }
        }

        public object FindSupporter(Type supporter)
        {
            // Looks up the exact Type key and gives null when that key is absent.
            return !m_Supporters.ContainsKey(supporter) ? null : m_Supporters[supporter];
        }

        private ServerInterfaceTypes GetServerInterfaceType([NotNull] IView view)
        {
            // GetService returns an object, and this cast unboxes it to the enum. A null result
            // makes the cast throw a NullReferenceException instead of yielding a default value.
            return (ServerInterfaceTypes)view.GetService(typeof(ServerInterfaceTypes));
        }
    }
}
