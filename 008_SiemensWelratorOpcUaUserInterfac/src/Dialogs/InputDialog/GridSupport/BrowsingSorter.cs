/*
 * Supplies the grid's sort order. GetSortOrders returns one order, on the NodeName column, in the
 * direction given at construction, which is Ascending by default.
 */
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.GridSupport
{
  /// <summary>
  /// This class provides the sort order of the BrowsableGridView
  /// </summary>
  internal class BrowsingSorter : IBrowsingSorter
  {
    public BrowsingSorter(SortDirection sortDirection = SortDirection.Ascending)
    {
      SortDirection = sortDirection;
    }

    private SortDirection SortDirection { get; }

    public int Compare(object x, object y)
    {
      return 1;
    }

    public SortOrder[] GetSortOrders()
    {
      return new[] { new SortOrder("NodeName", SortDirection) };
    }

    public IBrowsingSorter Clone()
    {
      return null;
    }
  }
}
