namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.BrowsingSorter
{
  using System.Collections;
  using System.Collections.Generic;
  using Siemens.Automation.Basics.Browsing;
  using Siemens.Welrator.OpcUa.BusinessLogic.Grid;

  /// <summary>
  /// Sorter that reports a single ascending or descending sort order on "Col1"; its comparison
  /// imposes no real ordering between rows.
  /// </summary>
  internal class BrowsingSorterSupport : IBrowsingSorter, IComparer, IComparer<IBrowsableRow>
  {
    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="BrowsingSorterSupport"/> class.
    /// </summary>
    /// <param name="sortDirection">The sort direction.</param>
    public BrowsingSorterSupport(SortDirection sortDirection = SortDirection.Ascending)
    {
      SortDirection = sortDirection;
    }
    #endregion

    #region Interface
    #region Properties
    /// <summary>
    /// Gets the sort direction.
    /// </summary>
    /// <value>
    /// The sort direction.
    /// </value>
    private SortDirection SortDirection { get; }
    #endregion

    #region Public methods
    public IBrowsingSorter Clone()
    {
      return null;
    }

    /// <summary>
    /// Always returns 1, whatever the arguments, so x is never reported as less than or equal to y,
    /// including when both are null.
    /// </summary>
    public int Compare(IBrowsableRow x, IBrowsableRow y)
    {
      return 1;
    }

    public int Compare(object x, object y)
    {
      // Arguments that are not IBrowsableRow become null before being passed to the typed
      // overload.
      return Compare(x as IBrowsableRow, y as IBrowsableRow);
    }

    public SortOrder[] GetSortOrders()
    {
      return new[] { new SortOrder("Col1", SortDirection) };
    }
    #endregion
    #endregion
  }
}
