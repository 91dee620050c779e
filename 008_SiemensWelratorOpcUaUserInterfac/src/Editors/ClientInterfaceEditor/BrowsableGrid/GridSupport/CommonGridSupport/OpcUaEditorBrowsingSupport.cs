/*
 * Adapts a given root collection and browsable provider to IBrowsingSupport for a flat grid view,
 * and forwards sorting to the root collection.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CommonGridSupport
{
    internal class OpcUaEditorBrowsingSupport : IBrowsingSupport
    {
        public OpcUaEditorBrowsingSupport(IBrowsableCollection rootObjects, IBrowsableProvider browsableProvider)
        {
            RootObjects = rootObjects;
            BrowsableProvider = browsableProvider;
        }

        #region IBrowsingSupport Members

        public IBrowsableProvider BrowsableProvider { get; }

        public IBrowsableCollection RootObjects { get; }

        public void SetFilter(IBrowsingFilter filter)
        {
        }

        public void SetSorter(IBrowsingSorter sorter)
        {
            // The sorter is applied before Refresh so that the refreshed collection shows the new
            // order. When RootObjects is null, both calls are skipped.
            RootObjects?.ApplySorter(sorter);
            RootObjects?.Refresh();
        }

        public ViewDataStructure ViewDataStructure => ViewDataStructure.Flat;
        
        #endregion
    }
}
