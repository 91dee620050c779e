/*
 * Supplies the browsable grid framework with the support objects for the namespaces grid. The
 * constructor takes the row collection from the NamespacesBrowsableGrid once, and
 * OnCreateBrowsingSupport wraps that same collection, so rows must be changed in that instance for
 * the grid to see them. Sorting and empty-row support are null; column, browsing, initialization,
 * tooltip and view data supports are created anew on each call.
 */
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.Basics.Browsing;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport;
using Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.BusinessLogic;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.GridSupport
{
    class NamespacesSupportBrowsableCreatorProvider : AbstractSupportCreatorProvider
    {
        private readonly IBrowsableCollection m_RootObjects;
        private readonly NamespacesBrowsableGrid m_BrowsableProvider;

        public NamespacesSupportBrowsableCreatorProvider(NamespacesBrowsableGrid browsableProvider)
        {
            m_BrowsableProvider = browsableProvider;
            // The collection is fetched once here; a null browsableProvider throws
            // NullReferenceException at this point.
            m_RootObjects = m_BrowsableProvider.GetCollection();
        }
        protected override ISortingSupport OnCreateSortingSupport()
        {
            return null;
        }
        protected override IEmptyRowSupport OnCreateEmptyRowSupport()
        {
            return null;
        }

        protected override IColumnSupport OnCreateColumnSupport()
        {
            return new NamespacesGridColumnSupport();
        }

        protected override IBrowsingSupport OnCreateBrowsingSupport()
        {
            return new NamespacesGridBrowsingSupport(m_RootObjects);
        }

        protected override IInitializationSupport OnCreateInitializationSupport()
        {
            return new NamespacesSupportInitialization();
        }

        protected override IToolTipSupport OnCreateToolTipSupport()
        {
            // Tooltips reuse the server interface editor's tooltip support.
            return new OpcUaServerEditorToolTipSupport();
        }

        protected override ICustomViewDataSupport OnCreateCustomViewDataSupport()
        {
            return new NamespacesGridViewDataSupport();
        }
    }
}
