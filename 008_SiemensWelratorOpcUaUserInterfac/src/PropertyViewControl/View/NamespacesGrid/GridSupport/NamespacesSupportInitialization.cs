/*
 * Applies fixed layout settings once the framework calls SetLayout: the grid fills its parent,
 * selects single cells, shows row, column and column group separators, spreads its columns across
 * the full width and uses normal view mode.
 */
using System.Drawing;
using System.Windows.Forms;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.UI.Controls.Grid;
using SelectionMode = Siemens.Automation.UI.Controls.Grid.SelectionMode;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.GridSupport
{
    class NamespacesSupportInitialization : IInitializationSupport
    {
        #region IInitializationSupport Members
        /// <summary>
        /// Keeps the grid passed to the last SetLayout call that received a non-null grid.
        /// </summary>
        IGrid m_Grid;
        public void SetLayout(Grid grid)
        {
            // A null grid leaves the layout unchanged and m_Grid as it was.
            if (grid == null) return;

            m_Grid = grid;
            //Grid Layout
            m_Grid.BaseControl.Location = new Point(0, 0);
            m_Grid.BaseControl.Dock = DockStyle.Fill;
            m_Grid.SelectionManager.SelectionMode = SelectionMode.CellSelectOnSingleCell;
            m_Grid.Body.GridLayout.ShowColumnGroupSeparators = true;
            m_Grid.Body.GridLayout.WholeHorizontalRoom = true;

            m_Grid.Body.GridLayout.ShowColumnGroupSeparators = true;             
            m_Grid.Body.GridLayout.VerticalSeparatorsVisible = true;
            m_Grid.Body.GridLayout.HorizontalSeparatorsVisible = true;
            m_Grid.Body.GridLayout.WholeHorizontalRoom = true;


            m_Grid.Body.GridViewMode = ViewMode.NormalMode;
        }
        
        #endregion
    }
}
