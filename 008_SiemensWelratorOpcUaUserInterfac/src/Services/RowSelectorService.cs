/*
 * Works out which grid row or data node a view should select, and applies that selection through
 * the grid's selection manager. Each public method first pulls the grid, the browsable row
 * collection or the working context from the view's services. It returns null, or does nothing,
 * when that service is absent. FindNodeIdToSelect takes the highest row index among the selected
 * objects and moves one row on, or one row back at the position EvaluateIndex treats as last, then
 * returns that row's data node. The FindRowToSelect overloads find a row by node id, and
 * SetSelectionForView makes that row the only selection.
 */
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Automation.CommonServices;

namespace Siemens.Welrator.OpcUa.UserInterface.Services
{
    internal class RowSelectorService
    {
        public static IDataNode FindNodeIdToSelect(IView view, IList collection)
        {
            // The grid lookup only checks that the view hosts a grid, and a null view also ends
            // here with null.
            if (!(view?.GetService(typeof(IGrid)) is IGrid))
            {
                return null;
            }

            if (!(view.GetService(typeof(IBrowsableCollection)) is IBrowsableCollection browsableCollection))
            {
                return null;
            }

            // The result is -1 when none of the given objects was found at a non-negative row
            // index.
            var greatestIndex = FindGreatestIndexOfSelectedRow(collection, browsableCollection);

            if (greatestIndex < 0)
            {
                return null;
            }

            // A proxy at the highest selected position gives no node, and no neighbour is looked
            // at.
            if (IsProxy(browsableCollection[greatestIndex]))
            {
                return null;
            }

            // The rows are copied into a list only so that EvaluateIndex can read their count.
            var indexToSelect = EvaluateIndex(greatestIndex, browsableCollection.Cast<object>().ToList());

            // This rejects indices outside the rows, such as 5 for 5 rows when the highest
            // selected index was 4.
            if (indexToSelect < 0 || indexToSelect >= browsableCollection.Count)
            {
                return null;
            }

            return GetDataNode(indexToSelect, browsableCollection);
        }

        public static IBrowsable FindRowToSelect(IView view, ListDataNode node)
        {
            if (!(view?.GetService(typeof(IGrid)) is IGrid))
            {
                return null;
            }

            // Only OpcUaCommonGridRow rows that hold a ListDataNode are compared, and the first
            // one with an equal NodeId wins. A missing collection or no match gives null.
            return (view.GetService(typeof(IBrowsableCollection)) as IBrowsableCollection)?
                       .OfType<OpcUaCommonGridRow>()?
                       .Select(gridRow => new { gridRow, listDataNode = gridRow.DataNode as ListDataNode })
                       .Where(a => a.listDataNode != null)
                       .Where(a => a.listDataNode.NodeId == node.NodeId)
                       .Select(a => a.gridRow)
                       .FirstOrDefault();
        }

        public static IBrowsable FindRowToSelect(IView view, string nodeId)
        {
            if (!(view?.GetService(typeof(IGrid)) is IGrid))
            {
                return null;
            }

            // Any CommonGridRow whose DataNode has the given NodeId matches, and rows without a
            // data node are skipped.
            return (view.GetService(typeof(IBrowsableCollection)) as IBrowsableCollection)?
                       .OfType<CommonGridRow>()?
                       .Select(gridRow => new { gridRow, listDataNode = gridRow.DataNode })
                       .Where(a => a.listDataNode != null)
                       .Where(a => a.listDataNode.NodeId == nodeId)
                       .Select(a => a.gridRow)
                       .FirstOrDefault();
        }

        public static void SetSelectionForView(IView view, IBrowsable browsable)
        {
            // A null row does nothing, so an unmatched FindRowToSelect result can be passed
            // straight in.
            if (browsable == null)
            {
                return;
            }

            var gridSelectionManager = ((IGridStructure)(view?.GetService(typeof(IGrid)) as IGrid))?.Body?.SelectionManager;

            if (gridSelectionManager == null)
            {
                return;
            }

            // Clearing first leaves the given row as the only selection, spanning all columns.
            gridSelectionManager.ClearSelection();
            gridSelectionManager.CreateSelection(AreaDescription.AllColumns, new object[] { browsable }, true);
        }

        public static List<TTypeOfSelectedObject> FindSelectedRows<TTypeOfSelectedObject>(IView view)
        {
            // Unlike the other methods, this one needs view to be non-null, because GetService is
            // called on it directly.
            var dlcManager = (view.GetService(typeof(IWorkingContext)) as IWorkingContext)?.DlcManager;

            if (dlcManager == null)
            {
                return null;
            }

            // The selection provider is loaded by its type name through the DLC manager.
            var selectedComponents = (dlcManager.Load("Siemens.Automation.CommonServices.SelectionProvider") as ISelectionProvider)?.GetSelectedComponents();

            if (selectedComponents == null)
            {
                return null;
            }

            // Null means the context or provider was unavailable, while an empty list means
            // nothing of the requested type is selected.
            return selectedComponents.OfType<TTypeOfSelectedObject>().ToList();
        }

        #region private methods

        private static bool IsProxy(IBrowsable browsable)
        {
            return browsable is OpcUaGridRowProxy;
        }

        /// <summary>
        /// The search starts from -1, so an empty collection yields -1. Objects that are not
        /// IBrowsable are looked up as null.
        /// </summary>
        private static int FindGreatestIndexOfSelectedRow(IEnumerable collection, IBrowsableCollection browsableCollection)
        {
            var greatestIndex = -1;

            foreach (var obj in collection)
            {
                var index = browsableCollection.IndexOf(obj as IBrowsable);
                if (index > greatestIndex)
                {
                    greatestIndex = index;
                }
            }

            return greatestIndex;
        }

        /// <summary>
        /// The result is null for a proxy row or for any row that is not an OpcUaCommonGridRow.
        /// </summary>
        private static IDataNode GetDataNode(int index, IBrowsableCollection browsableCollection)
        {
            if (IsProxy(browsableCollection[index]))
            {
                return null;
            }

            return (browsableCollection[index] as OpcUaCommonGridRow)?.DataNode;
        }

        private static bool IsLastRowSelected(int index, ICollection browsableCollection)
        {
            return IndexOfLastElement(browsableCollection) == index;
        }

        /// <summary>
        /// This returns Count minus two, for example 3 for 5 rows.
        /// </summary>
        private static int IndexOfLastElement(ICollection browsableCollection)
        {
            return browsableCollection.Count - 1 - 1;
        }

        /// <summary>
        /// The next index is returned, except when index equals IndexOfLastElement, where it steps
        /// back one. For example, with 5 rows, 3 becomes 2 and 4 becomes 5.
        /// </summary>
        private static int EvaluateIndex(int index, ICollection browsableCollection)
        {
            if (IsLastRowSelected(index, browsableCollection))
            {
                return IndexOfLastElement(browsableCollection) - 1;
            }

            return index + 1;
        }

        #endregion
    }

}
