/*
 * Handles content requests for a view by acting on the IBrowsableGrid that the view publishes as a
 * service. Only rebuilding and clearing do any work. Setting the header text and writing or
 * inserting content do nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Nodes;
using Siemens.Welrator.OpcUa.UserInterface.Views;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.View
{
	internal class ViewServerContentHandler : IViewContentHandler
	{
		private readonly IView m_View;

		private readonly Label m_Label;

		public ViewServerContentHandler(IView view, Label label)
		{
			m_View = view;
			m_Label = label;
		}

		/// <summary>
		/// Looks up the grid on every call and skips the rebuild when no grid is registered.
		/// </summary>
		public void RebuildGrid()
		{
			(((IServiceProvider)m_View).GetService(typeof(IBrowsableGrid)) as IBrowsableGrid)?.Rebuild();
		}

		public void SetHeaderText(string newText)
		{
		}

		public void WriteNewContent(IEnumerable<IDataNode> nodes, int startIndex)
		{
		}

		public void InsertContent(IEnumerable<IDataNode> nodes, int startIndex)
		{
		}

		public void Clear()
		{
			ClearContent();
		}

		/// <summary>
		/// A null view returns at once. Otherwise the grid is emptied, a null entry is inserted at
		/// index 0, and the grid is refreshed, each step skipped when no grid is found.
		/// </summary>
		private void ClearContent()
		{
			if (m_View == null)
			{
				return;
			}
			IBrowsableGrid browsableGrid = ((IServiceProvider)m_View).GetService(typeof(IBrowsableGrid)) as IBrowsableGrid;
			browsableGrid?.Clear();
			browsableGrid?.Insert(0, null);
			if (browsableGrid != null)
			{
				browsableGrid.Refresh();
			}
		}

		private IBrowsable CreateNewRow(IDataNode node, IBrowsable parent, IBrowsableGrid grid)
		{
			// Row creation is left to the grid, which receives both the node and its parent.
			return grid.CreateNewRow(node, parent);
		}
	}
}
