// Part of the stand-in for the host framework.
using Siemens.Automation.Basics.Browsing;

namespace Siemens.Automation.FrameApplication.ObjectPicker
{
    public class ObjectPickerContext : IObjectPickerContext
    {
        public ObjectPickerContext(object owner, string[] browsableTypes)
        {
            BrowsableTypes = browsableTypes;
        }

        public string[] BrowsableTypes { get; }

        public BrowsingContext TreeBrowsingContext { get; set; }

        public IBrowsableCollection RootObjectCollection { get; set; }

        public IBrowsingFilter ListFilter { get; set; }

        public IBrowsingFilter Filter { get; set; }

        public object NewOptions { get; set; }

        public string[] GenericBrowserListViewScopes { get; private set; }

        public void SetGenericBrowserListViewScopes(params string[] scopes) => GenericBrowserListViewScopes = scopes;

        public virtual bool IsSelectable(object selectedObject) => true;
    }
}
