/*
 * Handles drag and drop onto the Simatic interface editor grid by passing every decision to the
 * injected data provider. Enter reads the dragged nodes into the provider and then asks whether
 * they can be dropped. Over repeats that check, and drop asks again while also getting the node
 * list. Drop then acts by the column under the cursor: the name column adds the nodes at the drop
 * point and the local data column replaces local data. The cursor effect is Move when the provider
 * allows the drag and None otherwise.
 */
namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport.Support
{
    using Siemens.Automation.Basics.Browsing;
    using Siemens.Automation.Basics.Extensions;
    using Siemens.Automation.UI.Controls;
    using Siemens.Automation.UI.Controls.Grid;
    using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
    using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.GridSupport;
    using Siemens.Welrator.OpcUa.UserInterface.Services;
    using Siemens.Welrator.OpcUa.UserInterface.Views;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Siemens.Automation.Basics;

    /// <summary>
    /// The drag and drop support for the SimaticInterfaceEditor
    /// </summary>
    internal class OpcUaSimaticEditorDragDropSupport : CommonDragDropSupport
    {
        /// <summary>
        /// One id serves both GetDefaultDropTarget and GetViewId, so the drop target the provider
        /// returns belongs to the view this support reports.
        /// </summary>
        private const string s_ViewId = "OpcUaWelratorEditorView_1";

        private readonly IOpcUaWelratorEditorDragDropDataProvider m_DataProvider;
        private readonly string[] m_ValidColumnNames = { "BrowseName", "LocalData" };

        /// <summary>
        /// The provider must not be null, since every drag handler calls it.
        /// </summary>
        public OpcUaSimaticEditorDragDropSupport(IOpcUaWelratorEditorDragDropDataProvider dataProvider)
        {
            m_DataProvider = dataProvider;
        }

        /// <inheritdoc />
        protected override IBrowsable GetDefaultDropTarget()
        {
            return m_DataProvider.GetDefaultDropTarget(s_ViewId);
        }

        /// <inheritdoc />
        protected override void OnBeginDrag(IGrid body, BeginDragEventArgs args)
        {
        }

        /// <inheritdoc />
        protected override void OnDragDrop(IGrid body, DragEventArgs args)
        {
            if (body == null)
            {
                throw new ArgumentNullException("body", "The parameter 'body' can not be NULL!");
            }

            if (args == null)
            {
                throw new ArgumentNullException("args", "The parameter 'args' can not be NULL!");
            }

            // The column is resolved from the event's cursor position before the drag check, and
            // the same point is handed on to AddNodes or ReplaceLocaldata.
            string columnIdent = m_DataProvider.GetColumnName(body, new Point(args.X, args.Y));
            List<UaDataSimaticNode> nodes;

            // The provider check also fills nodes; when it refuses, the None effect is set and
            // nothing is added or replaced.
            if (m_DataProvider.CantBeDragged(body, args, out nodes))
            {
                args.Effect = DragDropEffects.None;
                return;
            }

            args.Effect = DragDropEffects.Move;

            // Only the BrowseName and LocalData columns change the editor; a drop on any other
            // column ends with the Move effect set and no change made.
            if (columnIdent == "BrowseName")
            {
                m_DataProvider.AddNodes(nodes, body, new Point(args.X, args.Y));
                return;
            }

            if (columnIdent == "LocalData")
            {
                m_DataProvider.ReplaceLocaldata(nodes, body, new Point(args.X, args.Y));
            }
        }

        /// <inheritdoc />
        protected override void OnDragEnter(IGrid body, DragEventArgs args)
        {
            // Only the enter handler calls ReadNodes, and it runs before the first CantBeDragged
            // check of the drag.
            m_DataProvider.ReadNodes(args);

            if (m_DataProvider.CantBeDragged(body, args))
            {
                args.Effect = DragDropEffects.None;
                return;
            }

            args.Effect = DragDropEffects.Move;
        }

        /// <inheritdoc />
        protected override void OnDragOver(IGrid body, DragEventArgs args)
        {
            // Runs again as the cursor moves; in Windows Forms, a None effect left by the last
            // over event keeps the drop event from being raised.
            if (m_DataProvider.CantBeDragged(body, args))
            {
                args.Effect = DragDropEffects.None;
                return;
            }

            args.Effect = DragDropEffects.Move;
        }

        /// <inheritdoc />
        protected override void OnDragLeave(IGrid body, EventArgs args)
        {
        }

        /// <inheritdoc />
        protected override string GetViewId()
        {
            return s_ViewId;
        }

        private bool CantBeDragged(DragEventArgs args, out List<UaDataSimaticNode> nodes)
        {
            var dropDataProvider = m_DataProvider.GetService<IDragDropNodeService>();
            nodes = dropDataProvider != null ? dropDataProvider.GetListUaDataNodes(args) : null;
            return m_DataProvider.IsReadOnly() || (!HasValidNodes(nodes));
        }

        private bool CantBeDragged(DragEventArgs args, out List<ListDataNode> nodes)
        {
            var dropDataProvider = m_DataProvider.GetService<IDragDropNodeService>();
            nodes = dropDataProvider != null ? dropDataProvider.GetListServerDataNodes(args) : null;
            return m_DataProvider.IsReadOnly() || (!HasValidNodes(nodes));
        }

        private bool HasValidNodes(IEnumerable<UaDataNode> nodes)
        {
            if (nodes == null)
            {
                return false;
            }

            IEnumerable<UaDataSimaticNode> hasValidNodes = nodes.OfType<UaDataSimaticNode>();

            int numValidNodes = 0;
            foreach (UaDataSimaticNode node in hasValidNodes)
            {
                if (node.IsFolder)
                {
                    return false;
                }

                if (node.IsTagTable)
                {
                    return false;
                }

                numValidNodes++;
            }

            if (numValidNodes == 0)
            {
                return false;
            }

            return true;
        }

        private bool HasValidNodes(IEnumerable<ListDataNode> nodes)
        {
            if (nodes == null)
            {
                return false;
            }

            int numValidNodes = 0;
            foreach (ListDataNode node in nodes)
            {
                if (node.IsFolder)
                {
                    return false;
                }

                if (node.IsTagTable)
                {
                    return false;
                }

                numValidNodes++;
            }

            if (numValidNodes == 0)
            {
                return false;
            }

            return true;
        }
    }
}
