/*
 * Registers one supporter object per grid support interface type and hands them out by type. The
 * grid framework asks FindSupporter for each interface it needs, and an unregistered type returns
 * null. Browsing uses the root objects and provider passed in, and the context menu uses the view.
 */
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;

namespace Siemens.Welrator.OpcUa.UserInterface.Dialogs.InputDialog.GridSupport
{
    internal class GridSupportOptions : IGridSupportOptions
    {
        private readonly Dictionary<object, object> m_Supporters = new Dictionary<object, object>();

        public GridSupportOptions (
            IBrowsableCollection rootObjects, 
            IBrowsableProvider browsableProvider, 
            IView view)
        {
            // Add throws on a repeated key, so each interface type can be registered only once.
            // The column support gets no root parent or browser here.
            m_Supporters.Add(typeof(IColumnSupport), new GridColumnSupport(null, null));
            m_Supporters.Add(typeof(IBrowsingSupport), new GridBrowsingSupport(rootObjects, browsableProvider));
            m_Supporters.Add(typeof(ISortingSupport), new GridSorting());
            m_Supporters.Add(typeof(ICustomViewDataSupport), new CustomViewDataSupport());
            m_Supporters.Add(typeof(IInitializationSupport), new GridInitialization());
            m_Supporters.Add(typeof(IToolTipSupport), new GridToolTipSupport());
            m_Supporters.Add(typeof(IContextMenuSupport), new GridMenuSupport(view));
        }

        public object FindSupporter (Type supporter)
        {
            return m_Supporters.ContainsKey(supporter)
                ? m_Supporters[supporter]
                : null;
        }
    }

}
