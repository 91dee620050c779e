// Part of the stand-in for the host framework.
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.ObjectFrame;
using System.Linq;

namespace Siemens.Automation.CommonServices
{
    /// <summary>Browses the project tree: parents and children of the project's objects.</summary>
    public class GenericBrowserService : StandInDlc, IGenericBrowser
    {
        public string BrowserId { get; private set; }

        public string ViewScope { get; private set; }

        public void InitBrowser(string browserId) => BrowserId = browserId;

        public void DefineViewScope(string viewScope) => ViewScope = viewScope;

        public IBrowsable GetParent(IBrowsable browsable) => (browsable as CoreObject)?.Parent;

        public IBrowsableCollection GetChildren(IBrowsable parent, BrowsableCollectionBehavior behavior)
        {
            return new BrowsableCollection((parent as CoreObject)?.Children ?? Enumerable.Empty<CoreObject>());
        }
    }
}
