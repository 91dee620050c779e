/*
 * Provides the read/write variant of the common view. It supplies a grid factory that is created
 * once and cached, an OpcUaCommonGrid business logic, and a top panel holding a header label and a
 * button strip, and it registers for model changes under the name "ReadWrite". Its ready, refresh
 * and rebuild hooks are empty, so notifications routed by the base class cause no change in this
 * view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.FrameApplication.BrowsableGridSupport.CopyPaste;
using Siemens.Automation.FrameApplication.ControlCommandRouting;
using Siemens.Automation.CommonServices;
using Siemens.Automation.UI.Controls;
using Siemens.Automation.UI.Controls.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.CommandHandling;
using Siemens.Welrator.OpcUa.BusinessLogic.Feedback;
using Siemens.Welrator.OpcUa.BusinessLogic.Grid;
using Siemens.Welrator.OpcUa.BusinessLogic.Notifications;
using Siemens.Welrator.OpcUa.Resources;
using Siemens.Welrator.OpcUa.UserInterface.Clipboard;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.BusinessLogic;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.DataModel.OpcCommonGrid;
using Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.Controller;
using Siemens.Welrator.OpcUa.UserInterface.GridFactory;
using Siemens.Welrator.OpcUa.UserInterface.Observer;
using Siemens.Welrator.OpcUa.UserInterface.Views;
using Siemens.Welrator.OpcUa.UserInterface.CommandHandling;
using Siemens.Welrator.OpcUa.UserInterface.Services;
using Siemens.Welrator.OpcUa.UserInterface.Proxies;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Automation.UI.Theming;
using Siemens.Welrator.OpcUa.Base.Exceptions;
using Siemens.Welrator.OpcUa.UserInterface.Notifications;
using Siemens.Welrator.OpcUa.Online.Interfaces;
using Siemens.Welrator.OpcUa.UserInterface.ClientInterfaceEditorDomainLogic;
using Siemens.Automation.ObjectFrame.Extensions;
using Panel = Siemens.Automation.UI.Controls.Panel;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.View
{
    class OpcUaReadWriterView : CommonView
    {
        /// <summary>
        /// Caches the factory so CreateGridFactory returns the same instance on later calls.
        /// </summary>
        IGridFactory GridFactory { get; set; }

        /// <summary>
        /// Every grid produced by CreateBrowsableGrid is appended here.
        /// </summary>
        readonly List<IGrid> m_Grids = new List<IGrid>();

        protected override IGridFactory CreateGridFactory()
        {
            if (GridFactory != null)
                return GridFactory;

            // Created for this view with the "ReadWriteList" name.
            var gridFactory = global::Siemens.Welrator.OpcUa.UserInterface.Editors.ClientInterfaceEditor.BrowsableGrid.BusinessLogic.GridFactory.Create(WorkingContext, this, "ReadWriteList");
            // A null factory is neither cached nor registered, so the next call tries to create
            // one again.
            if (gridFactory == null)
                return null;
            // Registered in the base service map so other parts can get it through GetService.
            AddService(typeof(IGridFactory), gridFactory);
            GridFactory = gridFactory;
            return gridFactory;
        }

        private IClientInterfaceEditorDomainLogic GetDomainLogic()
        {
            return GetService(typeof(IClientInterfaceEditorDomainLogic)) as IClientInterfaceEditorDomainLogic;
        }

        protected override IGrid CreateBrowsableGrid()
        {
            var domainLogic = GetDomainLogic();
            var gridFactory = CreateGridFactory();
            // Called by CommonView while it builds the view control, after the grid business logic
            // has been registered.
            IGrid browsableGrid = gridFactory.CreateBrowsableGrid();
            m_Grids.Add(browsableGrid);
            return browsableGrid;
        }

        public override void PreDetach()
        {
            DeregisterForModelChanges();
            base.PreDetach();
        }

        protected override ViewType ViewType()
        {
            return global::Siemens.Welrator.OpcUa.UserInterface.Views.ViewType.ReaderWriter;
        }

        private Panel CreateTableLayoutForButtons()
        {
            return new Panel
            {
                Dock = DockStyle.Top,
                Height = 27
            };
        }

        private Panel CreateTableLayoutForHeader()
        {
            // The header label is kept in m_Label for the content handler created in CreatePanel.
            var headerPanel = HeaderPanel.Create(
                new MultiLanguageString("DataAccess", typeof (ClientEditor)), false);
            m_Label = HeaderPanel.GetLabel(headerPanel);
            return headerPanel;
        }

        protected override global::System.Windows.Forms.Panel CreatePanel()
        {
            // The 48-pixel height holds the header panel and the 27-pixel button strip, both
            // docked to the top.
            var panel = new Panel {Dock = DockStyle.Top, Height = 48};
            panel.Controls.Add(CreateTableLayoutForHeader());
            panel.Controls.Add(CreateTableLayoutForButtons());
            // Must come after the header is built, because the handler receives the m_Label set
            // there.
            AddService(typeof(IViewContentHandler), new ViewContentHandler(this, m_Label));
            return panel;
        }

        /// <summary>
        /// Registers under GetViewName; when no IModelChangeService can be resolved, the call is
        /// skipped.
        /// </summary>
        protected override void RegisterForModelChanges()
        {
            (GetService(typeof(IModelChangeService)) as IModelChangeService)?.Register(GetViewName(), this);
        }

        /// <summary>
        /// Uses the same GetViewName key as registration, so both must return the same name for
        /// deregistration to match.
        /// </summary>
        protected override void DeregisterForModelChanges()
        {
            (GetService(typeof(IModelChangeService)) as IModelChangeService)?.Deregister(GetViewName());
        }

        /// <summary>
        /// Serves as the key for both registering and deregistering with the model change service.
        /// </summary>
        protected override string GetViewName()
        {
            return "ReadWrite";
        }

        /// <summary>
        /// CommonView calls this right after reapplying session state; this view fires nothing
        /// there.
        /// </summary>
        protected override void FireReadyForInitEvent()
        {
        }

        protected override void RefreshNodes()
        {
        }

        /// <summary>
        /// CommonView.Notify calls this for selection, node-creation and list changes; this view
        /// does not rebuild anything in response.
        /// </summary>
        protected override void RebuildList()
        {
        }

        protected override IBrowsableGrid CreateGridBusinessLogic()
        {
            // Returns a new instance on each call; GetGridType must name this same class.
            return new OpcUaCommonGrid(this);
        }

        protected override Type GetGridType()
        {
            return typeof (OpcUaCommonGrid);
        }
    }
}
