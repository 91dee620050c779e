using System;
using System.Collections.Generic;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.CellDescriptionFactories;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.GridSupport.GridTreeViewSupport
{
    /// <summary>
    /// Provides objects needed to enhance grid skills like edit in place.
    /// </summary>
    internal class OpcUaTreeViewCustomViewDataSupport : AbstractCustomViewDataSupport
    {
        private IGrid GetGrid()
        {
            // Returns null if the view offers no grid service.
            return _serviceProvider.GetService(typeof(IGrid)) as IGrid;
        }

        #region Members

        private readonly IServiceProvider _serviceProvider;
        private readonly IView m_View;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="OpcUaTreeViewCustomViewDataSupport"/> class.
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        public OpcUaTreeViewCustomViewDataSupport(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
            // A provider that is not an IView leaves m_View null, and that null is passed on to
            // the description factory.
            m_View = serviceProvider as IView;
        }

        /// <summary>
        /// Method needs to be overwritten to create ViewData objects.
        /// </summary>
        protected override IViewData OnCreate(IColumnSupport columnSupport, IBrowsingSupport browsingSupport)
        {
            // One factory instance serves both tree columns, so any state it holds is shared
            // between them.
            var factory = new TreeNodeDescriptionFactory(m_View);
            IDictionary<string, ICellDescriptionFactory> factories = new Dictionary<string, ICellDescriptionFactory>
            {
                { "TreeViewNodeColumn", factory },
                { "TreeViewStateNodeColumn", factory },
            };
            // create  a new view data based upon a standard view data with special cell description factory
            IViewData viewData = StandardViewDataFactory.Create(columnSupport, browsingSupport, factories);
            // All rows start expanded, so the whole tree is built up front when the view data is
            // created.
            viewData.ExpandAllRows();
            return viewData;
        }
    }
}
