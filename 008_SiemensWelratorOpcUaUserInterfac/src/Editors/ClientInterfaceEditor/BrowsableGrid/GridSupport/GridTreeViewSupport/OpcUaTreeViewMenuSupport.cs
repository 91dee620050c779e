/*
 * Builds the context menu for the grid body and row headers from the rows currently selected in
 * the view. The view is queried as an IServiceProvider for an ILocalSelectionProvider. The
 * selected OpcUaCommonGridRow objects are then handed to the menu service under the view id, and
 * each bar item of the returned menu is disabled before it is shown.
 */
using System;
using Siemens.Automation.FrameApplication;
using System.Collections;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Automation.CommonServices;
using System.Linq;
using System.Collections.Generic;
using Siemens.Welrator.OpcUa.Base.Bl;
using Siemens.Automation.Basics;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.GridTreeViewSupport
{
    /// <summary>
    /// Context menu support when displaying the references
    /// </summary>
    internal class OpcUaTreeViewMenuSupport : StandardContextMenuSupport
    {
        private readonly IView m_View;
        public OpcUaTreeViewMenuSupport(IView view)
        {
            m_View = view;
        }

        /// <summary>
        /// Returns the part of the grid which should be popuplated with a standard context menu
        /// </summary>
        protected override GridParts OnSensitiveGridParts
        {
            get
            {
                return GridParts.Body | GridParts.RowHeaders;
            }
        }

        /// <summary>
        /// Add actions to the context menu of the body
        /// </summary>
        /// <param name="body">The grid body</param>
        protected override IContextMenu OnCreateBodyContextMenu(IGrid body, ContextMenuEventArgs e, IMenuService menuService)
        {
             return CreateContextMenuForSelectedComponents(menuService);
        }

        private IContextMenu CreateContextMenuForSelectedComponents(IMenuService menuService)
        {
            // The view must implement IServiceProvider or this cast throws. A missing selection
            // provider or a null selection yields null, so no menu is built.
            var selectionProvider = (((IServiceProvider)m_View).GetService(typeof(ILocalSelectionProvider)) as ILocalSelectionProvider)?.GetSelectedComponents();

            if (selectionProvider == null)
            {
                return null;
            }

            // Only OpcUaCommonGridRow objects are kept, so a selection without any still builds a
            // menu, just over an empty list.
            var components = selectionProvider.OfType<OpcUaCommonGridRow>().ToList();
            var context = new NameObjectCollection
            {
                { "RequiresInputValidation", "false" }
            };
            IList selectedComponents = new ArrayList(components);

            var contextMenu = menuService.CreateContextMenu("OpcUaEditorView", selectedComponents, context);
            // Each entry that is an IBarItem has its action disabled, so the menu shows the
            // actions but none can be run. Entries of other types are left as they are.
            foreach (var contextMenuItem in (IBarItemCollection)contextMenu)
            {
                var item = contextMenuItem as IBarItem;
                if (item != null)
                {
                    item.ActionItem.Enabled = false;
                }
            }
            return contextMenu;
        }
    }
}
