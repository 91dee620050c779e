/*
 * Serves the grid's supporters (columns, browsing, sorting, initialisation, custom view data,
 * tooltips, drag and drop, context menu). Each creation hook asks the stored options object for
 * the supporter of the matching interface type and casts the result.
 */
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport
{
	internal class GenericEditorCreatorProvider : AbstractSupportCreatorProvider
	{
		private readonly IGridSupportOptions m_GridSupportOptions;
		/// <summary>
		/// The options are stored as given; each later hook reads from them.
		/// </summary>
		public GenericEditorCreatorProvider(IGridSupportOptions gridSupportOptions)
		{
			m_GridSupportOptions = gridSupportOptions;
		}

		protected override IColumnSupport OnCreateColumnSupport()
		{
			// A direct cast: a null result is returned as null, but a supporter of another type
			// makes the cast throw, so the same holds for every hook below.
			return (IColumnSupport)m_GridSupportOptions.FindSupporter(typeof(IColumnSupport));
		}

		protected override IBrowsingSupport OnCreateBrowsingSupport()
		{
			return (IBrowsingSupport)m_GridSupportOptions.FindSupporter(typeof(IBrowsingSupport));
		}

		protected override ISortingSupport OnCreateSortingSupport()
		{
			return (ISortingSupport)m_GridSupportOptions.FindSupporter(typeof(ISortingSupport));
		}

		protected override IInitializationSupport OnCreateInitializationSupport()
		{
			return (IInitializationSupport)m_GridSupportOptions.FindSupporter(typeof(IInitializationSupport));
		}

		protected override ICustomViewDataSupport OnCreateCustomViewDataSupport()
		{
			return (ICustomViewDataSupport)m_GridSupportOptions.FindSupporter(typeof(ICustomViewDataSupport));
		}

		protected override IToolTipSupport OnCreateToolTipSupport()
		{
			return (IToolTipSupport) m_GridSupportOptions.FindSupporter(typeof(IToolTipSupport));
		}

		protected override IDragDropSupport OnCreateDragDropSupport()
		{
			return (IDragDropSupport) m_GridSupportOptions.FindSupporter(typeof(IDragDropSupport));
		}

		protected override IContextMenuSupport OnCreateContextMenuSupport()
		{
			return (IContextMenuSupport) m_GridSupportOptions.FindSupporter(typeof(IContextMenuSupport));
		}
	}
}
