using System;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.Base.Types;
using Siemens.Welrator.OpcUa.BusinessLogic.DataHandler;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.Editors.WelratorInterfaceEditor.View;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    /// <summary>
    /// The grid of an interface editor view as the notification handlers of the business logic
    /// see it: rows are added, expanded, collapsed and rebuilt through the view's grid.
    /// </summary>
    internal class GridService : IGridService
    {
        private readonly IView m_View;

        public GridService(IView view)
        {
            m_View = view;
        }

        private IGrid Grid => m_View?.GetService(typeof(IGrid)) as IGrid;

        private IBrowsableGrid BrowsableGrid => m_View?.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid;

        public void Rebuild()
        {
            Grid?.Body?.Rebuild();
        }

        public void ExpandRow(object identifier)
        {
            Grid?.Body?.ExpandRow(identifier);
        }

        public void CollapseRow(object identifier)
        {
            Grid?.Body?.CollapseRow(identifier);
        }

        public bool IsExpanded(object identifier)
        {
            return (bool?)Grid?.Body?.IsRowExpanded(identifier) ?? false;
        }

        /// <summary>
        /// A changed extension shows in the row of its node: the grid is painted again.
        /// </summary>
        public void UpdateRow(IWelratorExtensionInformation extension)
        {
            Rebuild();
        }

        /// <summary>
        /// The node set of the first root row; null while the grid is empty.
        /// </summary>
        public UaNodeSet GetNodeSet()
        {
            var grid = BrowsableGrid;
            if (grid == null || grid.Count == 0)
            {
                return null;
            }
            return ((grid.GetCollection()?[0] as CommonGridRow)?.DataNode as UaDataServerNode)?.UaNodeSet as UaNodeSet;
        }

        public void ClearGrid()
        {
            BrowsableGrid?.Clear();
        }

        /// <summary>
        /// The handler is cleared before the grid; then one root row is added per server node, in
        /// the order of the list.
        /// </summary>
        public void UpdateGrid(IEnumerable<IDataNode> uaDataNodeList, Action clearInterfaceHandler, Func<UaNodeSet, UaInstance, IDataNode> createOpcStructure)
        {
            var grid = BrowsableGrid;
            var nodes = uaDataNodeList?.OfType<UaDataServerNode>().ToList();
            if (grid == null || nodes == null)
            {
                return;
            }
            clearInterfaceHandler?.Invoke();
            grid.Clear();
            foreach (var node in nodes)
            {
                if (!(node.UaNodeSet is UaNodeSet nodeSet) || !(node.UaInstance is UaInstance instance))
                {
                    continue;
                }
                var gridNode = createOpcStructure?.Invoke(nodeSet, instance);
                grid.Insert(grid.Count, new OpcUaSimaticGridRow(gridNode, grid as IBrowsable, new ServerClipboardRenderer(), m_View));
            }
            Rebuild();
        }

        /// <summary>
        /// After undo or redo the view reads its rows from the model again.
        /// </summary>
        public void UndoRedo(IInterfaceListHandler handler)
        {
            ClearGrid();
            (m_View as OpcUaWelratorEditorView)?.RebuildGrid();
        }
    }
}
