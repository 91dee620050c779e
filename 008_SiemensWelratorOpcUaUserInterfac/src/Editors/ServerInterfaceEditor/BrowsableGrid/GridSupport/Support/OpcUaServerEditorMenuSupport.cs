/*
 * Context-menu support for the server editor grid, constructed with a view and a view id.
 */
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.BrowsableGrid.GridSupport.Support
{
    internal class OpcUaServerEditorMenuSupport : StandardContextMenuSupport
    {
        private readonly IView m_View;
        private readonly string m_ViewId;

        public OpcUaServerEditorMenuSupport(IView view, string viewId)
        {
            m_View = view;
            m_ViewId = viewId;
        }
        /// <summary>
        /// Reports only GridParts.BodyRows as the sensitive grid part, which leaves the headers
        /// out.
        /// </summary>
        protected override GridParts OnSensitiveGridParts
        {
            get
            {
                return GridParts.BodyRows;
            }
        }
    }
}
