/*
 * Builds the read/write list grid for a view from the view's browsable grid service and read/write
 * list support options, and can reconfigure an existing grid control the same way.
 * CreateBrowsableGrid builds the provider, creates the grid, lets CreateRows insert a null entry
 * at index 0 and refresh, then attaches key handlers. UpdateBrowsableGrid reuses the given control
 * and adds neither a row nor handlers.
 */
#region Additional namespace using directives

using System;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.ReadWriteListSupport;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;

#endregion Additional namespace using directives

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.BusinessLogic
{
    /// <summary>
    /// This class implements the GridFactory used to create the grid for the read write list grid in the editor.
    /// </summary>
    #region Implemented Interfaces
    internal class OpcUaReadWriteListFactory : IGridFactory, IDisposable
    {
        private Automation.UI.Controls.Grid.IGrid m_Grid;
        private readonly IWorkingContext m_WorkingContext;
        /// <summary>
        /// Taken from the view again on every provider build, so each create or update call uses
        /// the view's current browsable grid.
        /// </summary>
        private IBrowsableGrid m_OpcUaEditorGrid;
        private readonly IView m_View;

        #region Constructors and Destructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context"></param>
        /// <param name="view"></param>
        public OpcUaReadWriteListFactory(IWorkingContext context, IView view)
        {
            m_WorkingContext = context;
            m_View = view;
        }

        #endregion Constructors and Destructors

        /// <summary>
        /// Fill the grid. The grid is created by the CreateBrowsableGrid-method.
        /// </summary>
        private void CreateRows()
        {
            // Does nothing when the view has no browsable grid; otherwise it puts a null item at
            // position 0 before refreshing, so the list always starts with that entry.
            if (!(m_View.GetService(typeof (IBrowsableGrid)) is IBrowsableGrid opcUaEditorGrid)) return;
            opcUaEditorGrid.Insert(0, null);
            opcUaEditorGrid.Refresh();
        }


        /// <summary>
        /// Get the browsbale support for the grid
        /// </summary>
        /// <returns></returns>
        private static Supports GetSupports()
        {
            // Same flag set as the editor grid, passed unchanged to the grid creator on both
            // create and update.
            return Supports.FocusedCell | Supports.CellModify |
                   Supports.CopyCell | Supports.CutCell | Supports.PasteCell |
                   Supports.CopyRow | Supports.CutRow | Supports.RemoveRow |
                   Supports.Undo | Supports.Redo | Supports.Save | Supports.FindAll;
        }


        private IServiceProvider CreateServiceProviderWithBrowsableSupport()
        {
            // Unlike the editor grid factory, no OPC UA service check is made; only the view's
            // browsable grid is required, and without it null is returned.
            m_OpcUaEditorGrid = m_View.GetService(typeof (IBrowsableGrid)) as IBrowsableGrid;
            if (m_OpcUaEditorGrid == null) return null;
            return new GenericEditorCreatorProvider(new ReadWriteListSupportOptions(m_View,
                                                                                    m_OpcUaEditorGrid.GetCollection(),
                                                                                    m_OpcUaEditorGrid as IBrowsableProvider));
        }

        /// <summary>
        /// Creates the grid within the given view.
        /// </summary>
        /// <returns></returns>
        public Automation.UI.Controls.Grid.IGrid CreateBrowsableGrid()
        {
            // The provider must exist before CreateGrid, and the row is inserted only after the
            // grid control exists.
            var serviceProvider = CreateServiceProviderWithBrowsableSupport();
            m_Grid = BrowsableGridCreator.CreateGrid(m_WorkingContext, serviceProvider, GetSupports());
            CreateRows();
            m_Grid.Body.BaseControl.PreviewKeyDown += BaseControl_PreviewKeyDown;
            m_Grid.Body.BaseControl.KeyDown += BaseControl_KeyDown;
            return m_Grid;
        }


        /// <summary>
        /// Updates the grid. Used to switch to another grid.
        /// </summary>
        /// <param name="grid">The current grid.</param>
        public void UpdateBrowsableGrid(Automation.UI.Controls.Grid.IGrid grid)
        {
            // Builds a fresh provider and lets the creator reconfigure the given control; the cast
            // requires the concrete Grid type, and CreateRows and the handler hookup are not
            // repeated.
            var serviceProvider = CreateServiceProviderWithBrowsableSupport();
            BrowsableGridCreator.UpdateGrid((Automation.UI.Controls.Grid.Grid)grid, m_WorkingContext, serviceProvider,
                                            GetSupports());
        }

        /// <summary>
        /// Tab leaves the list: Shift+Tab focuses the child at index 1 of the parent frame's
        /// control, plain Tab the child at index 1 of that control's parent. Unlike the editor
        /// grid, no keypad keys are filtered.
        /// </summary>
        private void BaseControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                if (e.Shift)
                {
                    m_View?.ViewFrame?.ParentFrame?.FrameControl?.Controls[1]?.Focus();
                }
                else
                {
                    m_View?.ViewFrame?.ParentFrame?.FrameControl?.Parent?.Controls[1]?.Focus();
                }
                e.Handled = true;
            }
        }

        private void BaseControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Makes Tab an input key so the KeyDown handler gets it instead of default focus
            // navigation.
            if (e.KeyCode == Keys.Tab) e.IsInputKey = true;
        }

        /// <summary>
        /// Disposes the view's browsable grid service rather than m_Grid.
        /// </summary>
        public void Dispose()
        {
            (m_View.GetService(typeof (IBrowsableGrid)) as IBrowsableGrid)?.Dispose();
        }

        #endregion Implemented Interfaces
    }
}
