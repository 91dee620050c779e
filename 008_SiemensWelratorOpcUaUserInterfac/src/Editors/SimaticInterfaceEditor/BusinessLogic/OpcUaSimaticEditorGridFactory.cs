namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.BusinessLogic
{
    using System;
    using Automation.Basics;
    using Automation.FrameApplication;
    using Automation.UI.Controls.Grid;
    using MenuSupport;
    using Base.Parser;
    using static Base.Types.UaNodeSet;
    using global::Siemens.Welrator.OpcUa.BusinessLogic;
    using global::Siemens.Welrator.OpcUa.BusinessLogic.Grid;
    using GridFactory;
    using Online.Interfaces;
    using Automation.FrameApplication.BrowsableGridSupport;
    using Automation.FrameApplication.BrowsableGridSupport.ViewData;
    using ClientInterfaceEditor.BrowsableGrid.GridSupport;
    using ClientInterfaceListTypes = global::Siemens.Welrator.OpcUa.BusinessLogic.ClientInterfaceListTypes;
    using DataModel;
    using GridSupport;
    using Observer;
    using Notifications;
    using Views;
    using System.Collections.Generic;

        /// <summary>
    /// OPC UA Simatic editor (configuration) grid factory.
    /// </summary>
    internal class OpcUaSimaticEditorGridFactory : IGridFactory, IDescriptionImporter, IDisposable
    {
        #region Attributes
        /// <summary>
        /// Enclosed grid.
        /// </summary>
        private IGrid m_Grid;

        /// <summary>
        /// Reference to working context.
        /// </summary>
        private readonly IWorkingContext m_WorkingContext;

        /// <summary>
        /// OPC UA setup browsable grid.
        /// </summary>
        private IBrowsableGrid m_OpcUaEditorGrid;

        /// <summary>
        /// OPC UA edit view.
        /// </summary>
        private readonly IView m_View;

        /// <summary>
        /// Xml file access error information.
        /// </summary>
        private ErrorInformation m_ErrorInformation;

        /// <summary>
        /// Domain logic instance for BusinessLogic.
        /// </summary>
        private readonly IWelratorInterfaceEditorDomainLogic m_ViewDomainLogic;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="OpcUaSimaticEditorGridFactory"/> class.
        /// </summary>
        /// <param name="context">Reference to IWorkingContext to be used for the view.</param>
        /// <param name="view">Reference to IView of view</param>
        public OpcUaSimaticEditorGridFactory(IWorkingContext context, IView view)
        {
            m_WorkingContext = context;
            m_View = view;
            // The service is requested by IViewDomainLogic and then cast. If the view's domain
            // logic is another type, the field stays null.
            m_ViewDomainLogic = m_View.GetService(typeof(IViewDomainLogic)) as IWelratorInterfaceEditorDomainLogic;
        }

        #endregion

        #region Functionality

        /// <summary>
        /// Create the grid for the view.
        /// </summary>
        /// <returns>Grid for view</returns>
        public IGrid CreateBrowsableGrid()
        {
            // Passing null when the view has no IBrowsableGrid still lets the grid be built, but
            // without browsable support and without rows.
            var viewProvider = CreateServiceProviderWithBrowsableSupport();
            m_Grid = BrowsableGridCreator.CreateGrid(m_WorkingContext, viewProvider, GetSupports());
            // Rows are refreshed only after m_Grid exists, so the refresh fills the grid that was
            // just created.
            CreateRows();

            // Each step is null-conditional: a grid without a body, data or hierarchy service is
            // returned without expand and collapse tracking.
            var rowHierarchyStateChangeEvents = m_Grid.Body?.GridData?.GetService<IRowHierarchyStateChangeEvents>();

            if (rowHierarchyStateChangeEvents == null)
                return m_Grid;

            // The handlers copy the grid's expand state into each row's data node, so the model
            // stays in step with the view.
            rowHierarchyStateChangeEvents.Expanded += OnExpanded;
            rowHierarchyStateChangeEvents.Collapsed += OnCollapsed;

            // The captured service instance is unsubscribed when the body control is disposed.
            // Without this it would keep this factory alive through its handlers.
            m_Grid.Body.BaseControl.Disposed += (sender, args) =>
            {
                rowHierarchyStateChangeEvents.Expanded -= OnExpanded;
                rowHierarchyStateChangeEvents.Collapsed -= OnCollapsed;
            };

            return m_Grid;
        }

        /// <summary>
        /// Imports the given description.
        /// </summary>
        /// <param name="fileName">UA Server Interface XML instance file name.</param>
        /// <param name="cancelable">Cancelable instance.</param>
        /// <returns>Returns true if the description is successfully imported.</returns>
        public bool ImportDescription(string fileName, ICancelable cancelable)
        {
            // With no observer registered, nothing is notified and HasErrors decides the result by
            // itself.
            var observer = m_View.GetService(typeof(IEventObserver)) as IEventObserver;
            var eventNotification = new EventNotification(NotificationType.ImportServerInterface, ViewType.Interface, ClientInterfaceListTypes.Types.None, fileName, cancelable);
            observer?.Notify(eventNotification);
            if (eventNotification.HasErrors == false)
            {
                return true;
            }

            // Each failure path returns false. Error details are stored only when the return value
            // is a string-keyed dictionary with an "ErrorInformation" entry.
            if (!(eventNotification.ReturnValue is Dictionary<string, object> returnValue))
            {
                return false;
            }

            if (!returnValue.ContainsKey("ErrorInformation"))
            {
                return false;
            }

            // The "as" cast stores null if the entry has another type. An earlier value is kept
            // when a later failure has no entry.
            m_ErrorInformation = returnValue["ErrorInformation"] as ErrorInformation;
            return false;
        }

        /// <summary>
        /// The import of an online description is never called for the server interface editor.
        /// </summary>
        /// <param name="endpointDescription">Endpoint description to create from.</param>
        /// <returns>Always false.</returns>
        public bool ImportOnlineDescription(IEndpointDescription endpointDescription)
        {
            // not used for interface editor
            return false;
        }

        /// <summary>
        /// Gets the error information.
        /// </summary>
        /// <param name="erroInfo">Instance to leave the error information.</param>
        public void GetErrorInformation(out ErrorInformation erroInfo)
        {
            // The last stored error is returned, or null if no import has recorded one.
            erroInfo = m_ErrorInformation;
        }

        /// <summary>
        /// Called when this instance is going to be disposed.
        /// </summary>
        public void Dispose()
        {
            // nothing to do here
        }
        #endregion

        #region Helper

        /// <summary>
        /// Create the rows for the view.
        /// </summary>
        private void CreateRows()
        {
            (m_View.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid)?.Refresh();
        }

        /// <summary>
        /// Get supports enabled for the view.
        /// </summary>
        /// <returns>Supports.</returns>
        private static Supports GetSupports()
        {
            // This flag set must stay the same as in the element viewer factory if both grids are
            // to offer the same editing features.
            return
                Supports.Insert |
                Supports.PropertyWindow |
                Supports.ClipboardDataExchange |
                Supports.DynamicAdding |
                Supports.RowDragDrop;
        }

        /// <summary>
        /// Create ServiceProvider for View. This is used for BrowsableGridSupport.
        /// </summary>
        /// <returns>Service Provider.</returns>
        private IServiceProvider CreateServiceProviderWithBrowsableSupport()
        {
            m_OpcUaEditorGrid = m_View.GetService(typeof(IBrowsableGrid)) as IBrowsableGrid;

            if (m_OpcUaEditorGrid == null)
            {
                return null;
            }

            // SimaticEditorGridSupportOptions chooses the configuration-editor behaviour for this
            // grid.
            return new GenericEditorCreatorProvider(new SimaticEditorGridSupportOptions(m_View, m_OpcUaEditorGrid.GetCollection(), m_OpcUaEditorGrid as IBrowsableProvider));
        }

        #endregion

        /// <summary>
        /// Rows that are not OpcUaSimaticGridRow are ignored. The state is stored on the DataNode,
        /// so it must not be null here.
        /// </summary>
        private void OnCollapsed(object sender, RowHierarchyStateChangeEventArgs e)
        {
            // Collapse data model
            if (!(e.RowIdentifier is OpcUaSimaticGridRow row))
            {
                return;
            }
            row.DataNode.IsExpanded = false;
        }

        /// <summary>
        /// Rows that are not OpcUaSimaticGridRow are ignored. The state is stored on the DataNode,
        /// so it must not be null here.
        /// </summary>
        private void OnExpanded(object sender, RowHierarchyStateChangeEventArgs e)
        {
            // Expand data model
            if (!(e.RowIdentifier is OpcUaSimaticGridRow row))
            {
                return;
            }
            row.DataNode.IsExpanded = true;

        }

    }
}
