/*
 * Turns every sort request into a BrowsingSorter that carries only the direction, ignoring the
 * requested column, so rows are sorted by NodeName.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.GridSupport
{
  internal class GridSorting : ISortingSupport
  {
    public IBrowsingSorter CreateBrowsingSorter(IColumnSupport columnSupport, string sortColumn, SortDirection sortDirection = SortDirection.Ascending)
    {
      return new BrowsingSorter(sortDirection);
    }
  }
}
