/*
 * Gives the grid its rows from a root browsable collection and shows them as a flat list. Sort
 * requests are applied directly to that collection, and filter requests change nothing.
 */
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.GridSupport
{
  /// <summary>
  /// This class provides access to the BrowsableNodes, within the BrowsableGridView.
  /// </summary>
  internal class GridBrowsingSupport : IBrowsingSupport
  {

    public GridBrowsingSupport(IBrowsableCollection rootObjects, IBrowsableProvider browsableProvider)
    {
      RootObjects = rootObjects;
      BrowsableProvider = browsableProvider;
    }


    /// <summary>
    /// The collection is sorted in place and then refreshed so the grid shows the new order. If the
    /// collection is null, both calls are skipped.
    /// </summary>
    public void SetSorter(IBrowsingSorter sorter)
    {
       RootObjects?.ApplySorter(sorter);
       RootObjects?.Refresh();
    }

    public void SetFilter(IBrowsingFilter filter)
    {
    }

    public IBrowsableCollection RootObjects { get; }
    public ViewDataStructure ViewDataStructure => ViewDataStructure.Flat;
    public IBrowsableProvider BrowsableProvider { get; }
  }
}
