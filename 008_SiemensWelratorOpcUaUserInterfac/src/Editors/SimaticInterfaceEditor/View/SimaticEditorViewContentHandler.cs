/*
 * Inserts lists of data nodes as child rows of the Simatic editor grid, and renames the root row
 * to match the configuration object's current name. Each public method picks a target row (a given
 * browsable, a drop target or the first grid row) and adds the nodes either at an index or by
 * replacing the children. Some overloads then expand the row, and all of them rebuild the grid
 * body so the change is displayed. Paired overloads differ only in node type, UaDataSimaticNode or
 * ListDataNode, and run the same steps. The grid, its body and the root collection are looked up
 * through the view's services on every call.
 */
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.ObjectFrame.Extensions;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.View
{
    internal class SimaticEditorViewContentHandler
    {
        private readonly IView m_View;
        private readonly IServiceFactory m_ServiceFactory;
        private readonly IWelratorInterfaceEditorDomainLogic m_ViewDomainLogic;
        private readonly ChangesetReader m_ChangesetReader;

        public SimaticEditorViewContentHandler(IView view, IServiceFactory serviceFactory)
        {
            m_View = view;
            m_ServiceFactory = serviceFactory;
            // Null when the view is null or its domain logic has another type.
            // ReadNewServerInterfaceName reads this field without a check, so
            // UpdateServerInterfaceName needs it to be set.
            m_ViewDomainLogic = m_View?.GetService(typeof(IViewDomainLogic)) as IWelratorInterfaceEditorDomainLogic;
        }

        /// <summary>
        /// Use this constructor when a change set is present  
        /// </summary>
        /// <param name="view"> the view we are opening</param>
        /// <param name="serviceFactory"> service factory of the simatic editor</param>
        public SimaticEditorViewContentHandler(IView view, IServiceFactory serviceFactory, ChangesetReader changesetReader)
        {
            m_View = view;
            m_ServiceFactory = serviceFactory;
            m_ViewDomainLogic = m_View?.GetService(typeof(IViewDomainLogic)) as IWelratorInterfaceEditorDomainLogic;
            m_ChangesetReader = changesetReader;
        }

        /// <summary>
        /// Stops without changes when no name is found, when the grid has no first row, or when
        /// that row is not a root. BrowseName is written only if the row's data node is a
        /// UaDataWelratorEditorNode, but the grid is rebuilt either way.
        /// </summary>
        public void UpdateServerInterfaceName()
        {
            var newServerInterfaceName = ReadNewServerInterfaceName();
            if (string.IsNullOrEmpty(newServerInterfaceName))
                return;
            var firstRow = GetFirstRow();
            if (firstRow == null)
                return;
            if (!firstRow.IsRoot)
                return;

            if (firstRow.GetService<IDataNode>() is UaDataWelratorEditorNode dataNode)
            {
                dataNode.SetPropertyValue("BrowseName", newServerInterfaceName);
            }
            RebuildGrid();
        }

        public void InsertContent(IBrowsable browsable, IReadOnlyList<UaDataSimaticNode> nodes, int startIndex)
        {
            // Proceeds only when the view offers an IBrowsableGrid service. The service object
            // itself is not used further.
            if (!(m_View?.GetService(typeof(IBrowsableGrid)) is IBrowsableGrid))
            {
                return;
            }

            if (nodes == null)
                return;

            // A browsable that is not an OpcUaSimaticGridRow gives null here. InsertRows then does
            // nothing, but the grid is still rebuilt.
            var row = browsable as OpcUaSimaticGridRow;
            // A non-negative index inserts at that position, or appends when the index lies beyond
            // the end. A negative index replaces all children: for example, startIndex -1 with
            // nodes [A, B] leaves the row with exactly A and B.
            if (startIndex >= 0)
            {
                InsertRows(nodes, row, startIndex);
            }
            else
            {
                InsertRows(nodes, row);
            }
            RebuildGrid();
        }

        public void InsertContent(IBrowsable browsable, IReadOnlyList<ListDataNode> nodes, int startIndex)
        {
            if (!(m_View?.GetService(typeof(IBrowsableGrid)) is IBrowsableGrid))
            {
                return;
            }

            if (nodes == null)
                return;

            var row = browsable as OpcUaSimaticGridRow;
            if (startIndex >= 0)
            {
                InsertRows(nodes, row, startIndex);
            }
            else
            {
                InsertRows(nodes, row);
            }
            RebuildGrid();
        }

        public void InsertContent(IReadOnlyList<UaDataSimaticNode> nodes, OpcUaSimaticGridRow dropTarget, int startIndex)
        {
            if (nodes == null)
            {
                return;
            }

            var row = dropTarget;
            if (row == null)
            {
                return;
            }

            InsertRows(nodes, row, startIndex);
            // The row is expanded after insertion so the new children are visible. The overloads
            // that take a browsable do not expand.
            ExpandRow(row);
            RebuildGrid();
        }

        public void InsertContent(IReadOnlyList<UaDataSimaticNode> nodes, int startIndex)
        {
            if (nodes == null)
            {
                return;
            }

            // Without a drop target, the nodes go under the first grid row. Nothing happens when
            // the grid is empty or its first item is not an OpcUaSimaticGridRow.
            var row = GetFirstRow();
            if (row == null)
            {
                return;
            }

            InsertRows(nodes, row, startIndex);
            ExpandRow(row);
            RebuildGrid();
        }

        public void InsertContent(IReadOnlyList<ListDataNode> nodes, OpcUaSimaticGridRow dropTarget, int startIndex)
        {
            if (nodes == null)
            {
                return;
            }

            var row = dropTarget;
            if (row == null)
            {
                return;
            }

            InsertRows(nodes, row, startIndex);
            ExpandRow(row);
            RebuildGrid();
        }

        public void InsertContent(IReadOnlyList<ListDataNode> nodes, int startIndex)
        {
            if (nodes == null)
            {
                return;
            }

            var row = GetFirstRow();
            if (row == null)
            {
                return;
            }

            InsertRows(nodes, row, startIndex);
            ExpandRow(row);
            RebuildGrid();
        }

        private void InsertRows(IReadOnlyList<UaDataSimaticNode> nodes, OpcUaSimaticGridRow row)
        {
            if (nodes == null)
            {
                return;
            }

            if (row == null)
            {
                return;
            }

            // Clearing first turns this into a replacement, so an empty node list leaves the row
            // with no children.
            row.Clear();
            foreach (var child in nodes)
            {
                row.AddChild(child);
            }
        }

        private static void InsertRows(IReadOnlyList<ListDataNode> nodes, OpcUaSimaticGridRow row)
        {
            if (nodes == null)
            {
                return;
            }

            if (row == null)
            {
                return;
            }

            row.Clear();
            foreach (var child in nodes)
            {
                row.AddChild(child);
            }
        }

        private void InsertRows(IReadOnlyList<UaDataSimaticNode> nodes, OpcUaSimaticGridRow row, int startIndex)
        {
            if (nodes == null)
            {
                return;
            }

            if (row == null)
            {
                return;
            }

            // Indices up to the current child count go through InsertChild, and larger ones append
            // at the end. Example: a row has 3 children, startIndex is 1 and the nodes are [A, B].
            // A goes to 1, B goes to 2, and the former children at 1 and 2 follow them. With
            // startIndex 5, A and B are appended after the third child.
            var nbChildren = row.NbElements();
            var index = startIndex;
            if (index > nbChildren)
            {
                foreach (var child in nodes)
                {
                    row.AddChild(child);
                }

                return;
            }

            // Incrementing the index keeps the nodes in list order rather than reversing them.
            foreach (var child in nodes)
            {
                row.InsertChild(index, child);
                index++;
            }
        }

        private void InsertRows(IReadOnlyList<ListDataNode> nodes, OpcUaSimaticGridRow row, int startIndex)
        {
            if (nodes == null)
            {
                return;
            }

            if (row == null)
            {
                return;
            }

            // Uses the same placement rule as the UaDataSimaticNode overload, including appending
            // when startIndex exceeds the child count.
            var nbChildren = row.NbElements();
            var index = startIndex;
            if (index > nbChildren)
            {
                foreach (var child in nodes)
                {
                    row.AddChild(child);
                }

                return;
            }

            foreach (var child in nodes)
            {
                row.InsertChild(index, child);
                index++;
            }
        }

        private IGrid GetGrid()
        {
            return m_View?.GetService(typeof(IGrid)) as IGrid;
        }

        private OpcUaSimaticGridRow GetFirstRow()
        {
            // Returns null when the view, the IBrowsableGrid service or its collection is missing.
            var collection = m_View?.GetService<IBrowsableGrid>()?.GetCollection();
            if (collection is null)
                return null;
            return collection.Count > 0 ? collection[0] as OpcUaSimaticGridRow : null;
        }

        private void ExpandRow(IBrowsable row)
        {
            // Does nothing when the grid or its body is not available. RebuildGrid follows the
            // same rule.
            var grid = GetGrid();
            var body = grid?.Body;
            body?.ExpandRow(row);
        }

        private void RebuildGrid()
        {
            var grid = GetGrid();
            var body = grid?.Body;
            body?.Rebuild();
        }
        
        private string ReadNewServerInterfaceName()
        {
            // Returns an empty string when no navigation service exists, and null when the lookup
            // finds no object. UpdateServerInterfaceName treats both as having no new name.
            var nodeId = m_ViewDomainLogic.ConfigurationObjectId;
            var navigationService = m_ServiceFactory?.GetService<IObjectFrameNavigationService>();
            if (navigationService is null)
                return string.Empty;
            var item = navigationService.LookupCoreObject(nodeId);
            return item != null ? item.GetName() : null;
        }
    }
}
