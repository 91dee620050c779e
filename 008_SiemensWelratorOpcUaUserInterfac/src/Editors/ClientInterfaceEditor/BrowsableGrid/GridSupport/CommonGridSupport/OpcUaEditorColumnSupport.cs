/*
 * Binds the shared OPC UA column layout to a view: each column's cell descriptions come from a
 * ListNodeDescriptionFactory built on that view. The view is stored at construction and handed to
 * each factory created.
 */
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Welrator.OpcUa.UserInterface.BrowsableGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CommonGridSupport
{
    internal class OpcUaEditorColumnSupport : OpcUaCommonColumnSupport
    {
        #region Fields

        private readonly IView m_View;

        #endregion

        public OpcUaEditorColumnSupport(IView view, IBrowsable rootObjectsParent, IGenericBrowser genericBrowser)
            : base(rootObjectsParent, genericBrowser)
        {
            m_View = view;
        }

        public override ICellDescriptionFactory CreateDescriptionFactory()
        {
            OnlineSupport();

            // A new factory is created on each call, so each of the five columns that use it gets
            // a separate instance, all sharing the same view.
            return new ListNodeDescriptionFactory(m_View);
        }

        #region private Methods

        private IOpcUaOnlineSupport OnlineSupport()
        {
            return m_View?.GetService(typeof(IOpcUaOnlineSupport)) as IOpcUaOnlineSupport;
        }

        #endregion
    }
}
