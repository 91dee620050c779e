/*
 * Manages the grid control that lists namespaces. The constructor creates the browsable root
 * together with its collection. CreateBrowsableGrid builds the grid control from a service
 * provider around that root and adds it to the given control collection. Update pushes a new
 * namespace list into the collection, which works even before the control exists, because the
 * collection is created along with the root.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.GridSupport;

namespace Siemens.Welrator.OpcUa.UserInterface.PropertyViewControl.View.NamespacesGrid.BusinessLogic
{
    class NamespacesGrid
    {
        private IGrid m_Grid;

        private readonly IWorkingContext m_WorkingContext;

        private NamespacesBrowsableGrid m_BrowsableProvider;

        public NamespacesGrid(IWorkingContext context)
        {
            m_WorkingContext = context;
            m_BrowsableProvider = new NamespacesBrowsableGrid();
        }

        /// <summary>
        /// Creates and init the browsable for the grid control.
        /// </summary>
        public Object CreateBrowsableGrid(Control.ControlCollection controlCollection)
        {
            IServiceProvider provider = CreateServiceProviderWithBrowsableSupport();

            m_Grid = BrowsableGridCreator.CreateGrid(m_WorkingContext, provider, Supports.AllButGridColumns);
            // The grid's base control is added to the passed collection, while the grid itself is
            // kept in m_Grid and returned.
            controlCollection.AddRange(new Control[] { m_Grid.BaseControl });
            return m_Grid;
        }

        /// <summary>
        /// Return base control.
        /// </summary>
        public object BaseControl
        {
            // Returns the IGrid stored by CreateBrowsableGrid, so it is null until that method has
            // run.
            get { return m_Grid; }
        }

        /// <summary>
        /// Create the service provider for Types, Filter, Sorter etc.
        /// </summary>
        private IServiceProvider CreateServiceProviderWithBrowsableSupport()
        {
            return new NamespacesSupportBrowsableCreatorProvider(m_BrowsableProvider);
        }

        public void Update(List<INamespaceObject> namespaces)
        {
            // The as-cast succeeds for the collection made in the NamespacesBrowsableGrid
            // constructor; the null-conditionals matter only if the root or its collection were
            // absent.
            NamespaceCollection collection = m_BrowsableProvider?.GetCollection() as NamespaceCollection;
            collection?.Update(namespaces);
        }
    }

}
