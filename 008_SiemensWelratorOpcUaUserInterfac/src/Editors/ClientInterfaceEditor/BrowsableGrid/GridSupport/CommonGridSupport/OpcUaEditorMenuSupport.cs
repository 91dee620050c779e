/*
 * Builds the right-click menu for the grid body from the rows currently selected in the view. The
 * selection comes from the view's ILocalSelectionProvider and is narrowed to OpcUaCommonGridRow
 * items. Those items go to the menu service together with the stored view id. Every IBarItem in
 * the returned menu then has its action disabled before the menu is handed back.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CommonGridSupport
{
    internal class OpcUaEditorMenuSupport : StandardContextMenuSupport
    {
        private readonly IView m_View;

        private readonly string m_ViewId;

        public OpcUaEditorMenuSupport(IView view, string viewId)
        {
            m_View = view;
            m_ViewId = viewId;
        }

        /// <summary>
        /// Both Body and OutOfBody are reported as sensitive parts, but this class overrides only
        /// the body menu.
        /// </summary>
        protected override GridParts OnSensitiveGridParts
        {
            get
            {
                return GridParts.Body | GridParts.OutOfBody;
            }
        }

        #region Methods

        protected override IContextMenu OnCreateBodyContextMenu(IGrid body, ContextMenuEventArgs e, IMenuService menuService)
        {
            return CreateContextMenuForSelectedComponents(menuService);
        }

        /// <summary>
        /// Returns null when there is no selection provider or selection, when no selected item is
        /// an OpcUaCommonGridRow, or when the single selected row is a proxy. Two or more rows
        /// still get a menu even if some of them are proxies.
        /// </summary>
        private IContextMenu CreateContextMenuForSelectedComponents(IMenuService menuService)
        {
            ILocalSelectionProvider selectionProvider = m_View.GetService(typeof(ILocalSelectionProvider)) as ILocalSelectionProvider;

            ICollection selectedComponents = selectionProvider?.GetSelectedComponents();

            if (selectedComponents == null)
            {
                return null;
            }

            List<OpcUaCommonGridRow> opcUaComponents = selectedComponents.OfType<OpcUaCommonGridRow>().ToList();

            if (opcUaComponents.Count == 0)
            {
                return null;
            }

            if ((opcUaComponents.Count == 1) && opcUaComponents[0].IsProxy)
            {
                return null;
            }

            var arguments = new NameObjectCollection();

            // Sent to the menu service along with the context objects; the value is the string
            // "false", not a boolean.
            arguments.Add("RequiresInputValidation", "false");

            IList contextObjects = new ArrayList(opcUaComponents);

            var menu = menuService.CreateContextMenu(m_ViewId, contextObjects, arguments);
            
            // Entries that are not IBarItem are left as they are. Each IBarItem has its ActionItem
            // disabled, so the menu lists its commands but they cannot be run from it.
            foreach(object item in menu)
            {
                IBarItem tmpItem = item as IBarItem;
                if (tmpItem != null)
                {
                    tmpItem.ActionItem.Enabled = false;
                }
            }
            return menu;
        }
        #endregion
    }
}
