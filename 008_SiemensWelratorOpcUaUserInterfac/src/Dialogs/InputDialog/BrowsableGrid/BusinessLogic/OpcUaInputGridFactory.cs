/*
 * Builds the grid shown in the input dialog. CreateBrowsableGrid wraps the supplied browsable
 * grid's collection, the same grid as an IBrowsableProvider, and the view into GridSupportOptions.
 * It passes that provider, with sorting, copy-and-paste and tooltip support, to the statically
 * imported CreateGrid. Each call builds a new grid and stores it in m_Grid, replacing the previous
 * one.
 */
using System;

using Siemens.Automation.Basics;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.FrameApplication;

using Siemens.Welrator.OpcUa.BusinessLogic.Grid;

using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using static Siemens.Automation.FrameApplication.BrowsableGridSupport.BrowsableGridCreator;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport;

using Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.GridSupport;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.BrowsableGrid.BusinessLogic
{
    internal class OpcUaInputGridFactory : IGridFactory
    {
        private readonly IWorkingContext m_WorkingContext;
        private readonly IBrowsableGrid m_OpcUaEditorGrid;
        private readonly IView m_View;
        /// <summary>
        /// Holds the grid from the latest CreateBrowsableGrid call. It is written there and read
        /// nowhere else.
        /// </summary>
        private IGrid m_Grid;

        public OpcUaInputGridFactory(IView view, IWorkingContext context, IBrowsableGrid browsableGrid)
        {
            m_OpcUaEditorGrid = browsableGrid;
            m_WorkingContext = context;
            m_View = view;
        }

        public IGrid CreateBrowsableGrid()
        {
            var serviceProvider = CreateServiceProvider();
            m_Grid = CreateGrid(m_WorkingContext, serviceProvider, GetSupports());
            return m_Grid;
        }

        /// <summary>
        /// The flags combine with bitwise OR, so each listed capability is switched on together.
        /// </summary>
        private static Supports GetSupports()
        {
            return
                Supports.SortData |
                Supports.CopyAndPaste |
                Supports.TooltipResolving;
        }

        private IServiceProvider CreateServiceProvider()
        {
            // Without a browsable grid, CreateGrid receives a null service provider.
            if (m_OpcUaEditorGrid == null)
            {
                return null;
            }

            // The as-cast gives a null provider when the browsable grid does not implement
            // IBrowsableProvider.
            return new GenericEditorCreatorProvider(
                new GridSupportOptions(
                    m_OpcUaEditorGrid.GetCollection(),
                    m_OpcUaEditorGrid as IBrowsableProvider, m_View));
        }
    }
}
