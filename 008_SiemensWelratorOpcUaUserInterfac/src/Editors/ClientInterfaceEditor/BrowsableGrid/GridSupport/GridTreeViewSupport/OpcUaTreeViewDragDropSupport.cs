using System;
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.Basics.Extensions;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.GridSupport;
using Siemens.Welrator.OpcUa.UserInterface.Notifications;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using DragEventArgs = System.Windows.Forms.DragEventArgs;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.GridTreeViewSupport
{
    /// <summary>
    /// Standard drag'n'drop support implementation for browse views
    /// </summary>
    internal class OpcUaTreeViewDragDropSupport : CommonDragDropSupport
    {
        private readonly ITreeViewDragDropSupportDataProvider m_DataProvider;

        public OpcUaTreeViewDragDropSupport(ITreeViewDragDropSupportDataProvider viewDataProvider)
        {
            // A null provider leaves m_DataProvider null, and every later drag or drop call then
            // throws a NullReferenceException.
            if (viewDataProvider == null)
                return;
            m_DataProvider = viewDataProvider;
        }

        /// <summary>
        /// Returns the view identifier.
        /// </summary>
        /// <returns>The view identifier</returns>
        protected override string GetViewId()
        {
            // The same view id is passed to the menu service in OpcUaTreeViewMenuSupport; both
            // must stay in step.
            return "OpcUaEditorView";
        }

        /// <summary>
        /// called when [get default drop target].
        /// </summary>
        /// <returns></returns>
        protected override IBrowsable GetDefaultDropTarget()
        {
            return m_DataProvider.GetDefaultDropTarget(OnViewId);
        }

        #region IDragDropSupport Members

        /// <summary>
        /// called when [begin drag].
        /// </summary>
        /// <param name="body">The body.</param>
        /// <param name="args">The <see cref="Siemens.Automation.UI.Controls.BeginDragEventArgs"/> instance containing the event data.</param>
        protected override void OnBeginDrag(IGrid body, BeginDragEventArgs args)
        {

        }

        // Called on drop.
        protected override void OnDragDrop(IGrid body, DragEventArgs args)
        {
            if (body == null)
            {
                throw new ArgumentNullException(nameof(body), "The parameter 'body' can not be NULL!");
            }

            if (args == null)
            {
                throw new ArgumentNullException(nameof(args), "The parameter 'args' can not be NULL!");
            }

            // A read-only editor refuses the drop even when the enter and over handlers showed the
            // move cursor.
            if (m_DataProvider.IsReadOnly())
            {
                args.Effect = DragDropEffects.None;
                return;
            }

            // A missing service and an unconvertible payload are treated alike, as nothing to
            // drop.
            var nodesToDrop = m_DataProvider.GetService<Services.IDragDropNodeService>()?.GetListDataNodes(args);
            if (nodesToDrop == null)
            {
                args.Effect = DragDropEffects.None;
                return;
            }

            // The effect is set to Move before the target lookup, so a drop outside any node still
            // reports Move but sends no notification.
            args.Effect = DragDropEffects.Move;

            //Get the target node to add the list elements.
            Point location = new Point(args.X, args.Y);

            var targetNode = m_DataProvider.GetTargetNode(body, location);
            if (targetNode == null)
            {
                return;
            }

            m_DataProvider.SendNotification(new TreeDragDropEventNotification(nodesToDrop, ViewType.Tree, targetNode));
        }

        /// <summary>
        /// called when [drag enter].
        /// </summary>
        /// <param name="body">The body.</param>
        /// <param name="args">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        protected override void OnDragEnter(IGrid body, DragEventArgs args)
        {
            // Enter and over use the same check so the cursor feedback does not change while the
            // drag moves within the grid.
            if (!HasNodesToDrop(args))
            {
                args.Effect = DragDropEffects.None;
                return;
            }

            args.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// called when [drag over].
        /// </summary>
        /// <param name="body">The body.</param>
        /// <param name="args">The <see cref="System.Windows.Forms.DragEventArgs"/> instance containing the event data.</param>
        protected override void OnDragOver(IGrid body, DragEventArgs args)
        {
            if (!HasNodesToDrop(args))
            {
                args.Effect = DragDropEffects.None;
                return;
            }
            args.Effect = DragDropEffects.Move;
        }

        protected override void OnDragLeave(IGrid body, EventArgs args)
        {

        }
        #endregion

        private bool HasNodesToDrop(DragEventArgs args)
        {
            var dragDropNodeService = m_DataProvider.GetService<Services.IDragDropNodeService>();
            // With no drag-drop service registered, every drag is rejected.
            return dragDropNodeService != null && dragDropNodeService.HasNodesToDrop(args);
        }
    }
}
