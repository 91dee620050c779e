using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.GridSupport
{
    /// <summary>
    /// The namespaces grid shows its rows flat and in the order of the collection; filters and
    /// sorters are not applied.
    /// </summary>
    internal class NamespacesGridBrowsingSupport : IBrowsingSupport
    {
        public NamespacesGridBrowsingSupport(IBrowsableCollection rootObjects)
        {
            RootObjects = rootObjects;
        }

        public IBrowsableProvider BrowsableProvider => null;

        public IBrowsableCollection RootObjects { get; }

        public void SetFilter(IBrowsingFilter filter)
        {
        }

        public void SetSorter(IBrowsingSorter sorter)
        {
        }

        public ViewDataStructure ViewDataStructure => ViewDataStructure.Flat;
    }
}
