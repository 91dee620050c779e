/*
 * Displays the controller's elements in a grid with one root row per folder type, supplying grid,
 * panel and services to the view base class through overrides. Subscribe stores the element-viewer
 * domain logic and publishes it as a service. The grid factory is created once and then reused.
 * InitDomainLogic fills the OpcUaElementsGrid service with root rows, but only when a
 * configuration object id is known. The name built by GetViewName serves as the registration key
 * and is also the id that the element-viewer grid support options give to the context menu.
 */
using System;

using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.ViewData;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.UserInterface.Clipboard;
using Siemens.Welrator.OpcUa.UserInterface.CommandHandling;
using Siemens.Welrator.OpcUa.UserInterface.Editors.Common.BrowsableGrid.DataModel.Row;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ServerInterfaceEditor.View;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.BusinessLogic;
using Siemens.Welrator.OpcUa.UserInterface.Editors.WelratorInterfaceEditor.BusinessLogic;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.GridSupport;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using Siemens.Welrator.OpcUa.Resources;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.View
{
    /// <summary>
    /// Read-only view of the controller's elements, registered under the name
    /// "OpcUaWelratorEditorView_2" so the element-viewer grid support options can match it.
    /// </summary>
    internal class OpcUaSimaticElementsView : CommonServerView
    {
        /// <summary>
        /// Set only by Subscribe. InitDomainLogic reads its ConfigurationObjectId to decide whether
        /// to build any rows.
        /// </summary>
        private IWelratorElementViewerDomainLogic m_SimaticElementViewerDomainLogic;
        /// <summary>
        /// Holds the resource key name so the header label can be resolved for each language.
        /// </summary>
        private const string s_OpcUaElements = nameof(ServerEditor.OPC_UA_Elements);

        private Welrator.OpcUa.UserInterface.GridFactory.IGridFactory GridFactory { get; set; }

        #region Overrides of SimaticEditorView

        protected override RowCreator CreateRow(IBrowsable browsable)
        {
            // Rows get the view's domain logic as their service provider. If ViewDomainLogic is
            // not an IServiceProvider, they receive null.
            return new OpcUaSimaticRowCreator(browsable, ViewDomainLogic as IServiceProvider);
        }

        #region Overrides of ViewBase

        protected override void RegisterView()
        {
            var viewRegistrationService = GetService(typeof(IViewRegistrationService)) as IViewRegistrationService;
            // Registration is skipped without error when the view has no registration service. The
            // name must equal the one used in DeregisterView so the same entry is removed later.
            viewRegistrationService?.Register(GetViewName(), this);
        }

        protected override void DeregisterView()
        {
            var viewRegistrationService = GetService(typeof(IViewRegistrationService)) as IViewRegistrationService;
            viewRegistrationService?.Deregister(GetViewName());
        }

        public override void Subscribe(object domainLogic)
        {
            // A domain logic of any other type becomes null, and that null is still added as the
            // service. InitDomainLogic then builds no rows.
            m_SimaticElementViewerDomainLogic = domainLogic as IWelratorElementViewerDomainLogic;
            this.AddService(typeof(IWelratorElementViewerDomainLogic), m_SimaticElementViewerDomainLogic);
        }

        protected override IGridFactory CreateGridFactory()
        {
            // Caches the factory so repeated calls, including those made through
            // CreateBrowsableGrid, reuse one instance and register the IGridFactory service only
            // once.
            if (GridFactory != null) {
                return GridFactory;
            }
            var gridFactory = new OpcUaElementViewerGridFactory(WorkingContext, this);
            this.AddService(typeof(IGridFactory), gridFactory);
            GridFactory = gridFactory;
            return gridFactory;
        }

        protected override IGrid CreateBrowsableGrid()
        {
            return CreateGridFactory().CreateBrowsableGrid();
        }

        protected override Panel CreatePanel()
        {
            // Creates a 20-pixel header strip docked at the top. It holds the localized elements
            // label.
            var panel = new Panel
            {
                Dock = System.Windows.Forms.DockStyle.Top,
                Height = 20
            };
            var label = new Label
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
                TextAlign = System.Drawing.ContentAlignment.MiddleLeft,
                Font = DefaultTheme.Font.PVCHeadlineLV1,
                Text = ServerEditor.OPC_UA_Elements,
                MultiLanguageText = new MultiLanguageString(s_OpcUaElements, typeof(ServerEditor))
            };
            var tableLayoutPanel = CreateTableLayout(label, 20);
            panel.Controls.Add(tableLayoutPanel);
            // The label is kept in m_Label and also handed to the content handler service, so both
            // refer to the same control.
            m_Label = label;
            AddService(typeof(IViewContentHandler), new ViewServerContentHandler(this, label));
            return panel;
        }

        protected override IBrowsableGrid CreateGridBusinessLogic()
        {
            return new OpcUaElementsGrid(this);
        }

        #endregion
        #endregion

        protected override Type GetGridType()
        {
            return typeof(OpcUaElementsGrid);
        }

        #region Overrides of CommonServerView

        /// <summary>
        /// The Replace turns the type name into "OpcUaWelratorEditorView", giving
        /// "OpcUaWelratorEditorView_2"; this must match the id used in
        /// ElementViewerGridSupportOptions.
        /// </summary>
        protected override string GetViewName()
        {
            return $"{typeof(OpcUaSimaticElementsView).Name.Replace(nameof(OpcUaSimaticElementsView), "OpcUaWelratorEditorView")}_2";
        }

        protected override void InitDomainLogic()
        {
            // Stops unless the grid business logic is available as the IBrowsable service and is
            // an OpcUaElementsGrid.
            if (!(GetService(typeof(IBrowsable)) is OpcUaElementsGrid collection))
            {
                return;
            }
            // A null domain logic and an empty id both end here, which leaves the grid empty.
            if (string.IsNullOrEmpty(m_SimaticElementViewerDomainLogic?.ConfigurationObjectId))
                return;


            var rowFactory = new WelratorElementsRowFactory(this);
            // Root rows are added in FolderTypes order. Any folder for which the factory returns
            // null is left out.
            foreach (var folderType in FolderTypes)
            {
                var rootElement = rowFactory.CreateRootRow(folderType);
                if (rootElement != null)
                {
                    collection.Add(rootElement);
                }
            }
        }

        protected override string GetCommandTargetDlcId()
        {
            return SimaticEditorCommandTarget.DlcId;
        }
        #endregion

        /// <summary>
        /// The order of this array is the top-to-bottom order of the root rows.
        /// </summary>
        private WelratorInterfaceNodeTypes[] FolderTypes { get; } = new[]
        {
            WelratorInterfaceNodeTypes.Opc_Ua,
            WelratorInterfaceNodeTypes.Systems,
            WelratorInterfaceNodeTypes.Data,
            WelratorInterfaceNodeTypes.UserInterface,
        };
    }
}
