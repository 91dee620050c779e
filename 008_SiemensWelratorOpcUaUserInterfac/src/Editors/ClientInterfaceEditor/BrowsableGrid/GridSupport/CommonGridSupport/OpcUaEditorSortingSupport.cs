using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.Columns;
using Siemens.Automation.Basics.Browsing.BrowseFolders;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.BrowsingSorter;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CommonGridSupport
{
    /// <summary>
    /// Sorting support of opc client/server.
    /// </summary>
    internal class OpcUaEditorSortingSupport : ISortingSupport
    {
        #region ISortingSupport Members

        /// <summary>
        /// Creates the browsing sorter.
        /// </summary>
        /// <param name="columnSupport">The column support.</param>
        /// <param name="sortColumn">The sort column.</param>
        /// <param name="sortDirection">The sort direction.</param>
        /// <returns>The standard browsing sorter.</returns>
        public IBrowsingSorter CreateBrowsingSorter(IColumnSupport columnSupport,
                                                                                          string sortColumn,
                                                                                          SortDirection sortDirection)
        {
            // The requested column and direction are ignored, so rows always keep their browsing
            // order whatever header the user clicks.
            return new BrowsingSorterSupport(SortDirection.None);
        }

        #endregion ISortingSupport Members
    }
}
