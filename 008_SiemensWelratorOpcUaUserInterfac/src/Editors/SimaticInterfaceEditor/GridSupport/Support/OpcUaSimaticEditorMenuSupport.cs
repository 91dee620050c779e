/*
 * Builds the right-click menu for the Simatic editor grid from the rows selected in the view. The
 * frame's menu service creates the menu for the view id given at construction. Every bar item in
 * it is then disabled, so none of its actions can be run.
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
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Support
{
    /// <summary>
    /// The menu support for the SimaticInterfaceEditor
    /// </summary>
    internal class OpcUaSimaticEditorMenuSupport : StandardContextMenuSupport
    {
        private readonly IView m_View;
        private readonly string m_ViewId;

        public OpcUaSimaticEditorMenuSupport(IView view, string viewId)
        {
            m_View = view;
            m_ViewId = viewId;
        }

        /// <inheritdoc />
        protected override GridParts OnSensitiveGridParts
        {
            get
            {
                // The menu opens in the row header as well as the body.
                return GridParts.RowHeader | GridParts.Body;
            }
        }

        /// <inheritdoc />
        protected override IContextMenu OnCreateBodyContextMenu(IGrid body, ContextMenuEventArgs e, IMenuService menuService)
        {
            return CreateContextMenuForSelectedComponents(menuService);
        }

        private IContextMenu CreateContextMenuForSelectedComponents(IMenuService menuService)
        {
            var selectionProvider = m_View.GetService(typeof(ILocalSelectionProvider)) as ILocalSelectionProvider;
            var selectedComponents = selectionProvider?.GetSelectedComponents();
            var selectedRows = selectedComponents?.OfType<OpcUaSimaticGridRow>().ToList();

            // A missing selection provider or a null selection gives no menu; an empty selection
            // still builds one with an empty row list.
            if (selectedRows == null)
            {
                return null;
            }

            var dict = new NameObjectCollection
            {
                { "RequiresInputValidation", "false" }
            };

            // OfType has already dropped rows of other types; the list is copied into an ArrayList
            // so it can be passed as a non-generic IList.
            IList opcUaSimaticGridRows = new System.Collections.ArrayList(selectedRows);
            IContextMenu contextMenu = menuService.CreateContextMenu(m_ViewId, opcUaSimaticGridRows, dict);

            foreach (object entry in contextMenu)
            {
                // Entries that are not IBarItem are left as they are.
                IBarItem item = entry as IBarItem;
                if (item != null)
                {
                    item.ActionItem.Enabled = false;
                }
            }

            return contextMenu;
        }
    }
}
