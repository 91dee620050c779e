using Siemens.Automation.Basics;
using Siemens.Automation.Basics.Browsing;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainServices.StructureProvider;
using Siemens.Automation.FrameApplication;
using Siemens.Automation.FrameApplication.BrowsableGridSupport;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.XRef.ExtensionContract.DataSource;
using Siemens.Welrator.OpcUa.BusinessLogic;
using Siemens.Welrator.OpcUa.BusinessLogic.Services;
using Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.DataModel;
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.OpcUa.UserInterface.Editors.SimaticInterfaceEditor.Controller
{
    /// <summary>
    /// Forwards the rows selected in the editor to the XRef selection. The local path
    /// of each selected row is used to find the matching structured element.
    /// </summary>
    internal class LocalPathSelectionProviderBusinessLogic
    {
        #region Fields

        private readonly ILocalSelectionProvider m_LocalSelectionProvider;

        private readonly ILocalSelectionProvider m_ViewSelectionProvider;

        private readonly IStructureItemParserService m_ItemParserService;

        private readonly string m_ConfigurationObjectId;

        private readonly IXRefDataCollector m_DataCollector;

        private readonly ICoreObject m_SourceObject;

        private readonly IDlcManager m_DlcManager;

        private const string s_XRefDataManagement = "Siemens.Automation.XRef.Dlcs.XRefDataManagementDlc";

        #endregion

        #region public methods

        /// <summary>
        /// Ctor, initializes the object
        /// </summary>
        /// <param name="serviceFactory">Factory to create needed services</param>
        /// <param name="view">The current view</param>
        /// <param name="configurationObjectId">The id of the document</param>
        public LocalPathSelectionProviderBusinessLogic(IServiceFactory serviceFactory, IView view, string configurationObjectId)
        {
            // The parser service, selection aspects and navigation service must resolve, since
            // they are used without null checks. The DLC manager and the XRef data collector may
            // be null.
            m_ItemParserService = serviceFactory.GetService<IStructureItemParserService>();
            m_ViewSelectionProvider = view.GetService<ILocalSelectionProvider>();
            ISelectionAspects selectionAspects = view.GetService<ISelectionAspects>();
            // The XRef selection aspect receives the structured elements that match the selected
            // rows.
            m_LocalSelectionProvider = selectionAspects.Enquire("SelectionAspect.XRef");
            m_DlcManager = view?.GetService<IWorkingContext>()?.DlcManager;
            m_DataCollector = m_DlcManager?.Load(s_XRefDataManagement, true) as IXRefDataCollector;
            IObjectFrameNavigationService objectFrameNavigationService = serviceFactory.GetService<IObjectFrameNavigationService>();
            m_SourceObject = objectFrameNavigationService.LookupCoreObject(configurationObjectId);
            m_ConfigurationObjectId = configurationObjectId;
            // Subscribes at once, so Detach must be called to release the view's reference to this
            // object.
            Attach();
        }

        #region public methods
        /// <summary>
        /// Registers to the relevant events.
        /// </summary>
        public void Attach()
        {
            // Each subscription is skipped when its provider is missing, so Attach and Detach are
            // safe with partial services.
            if (m_ViewSelectionProvider != null)
            {
                m_ViewSelectionProvider.SelectionChanged += OnViewSelectionChanged;
            }
            if (m_LocalSelectionProvider!=null)
            {
                m_LocalSelectionProvider.SelectionChanged += OnSelectionChanged;
            }
        }

        /// <summary>
        /// Unregisters to the relevant events.
        /// </summary>
        public void Detach()
        {
            if (m_LocalSelectionProvider != null)
            {
                m_LocalSelectionProvider.SelectionChanged -= OnSelectionChanged;
            }
            if (m_ViewSelectionProvider!=null)
            {
                m_ViewSelectionProvider.SelectionChanged -= OnViewSelectionChanged;
            }
        }

        #endregion public methods
        #endregion

        #region private methods

        /// <summary>
        /// Is called when the local selection is changed
        /// </summary>
        /// <param name="sender">unknown</param>
        /// <param name="e">unknown</param>
        private void OnSelectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Is called when the view selection is changed, e.g. an element in the simatic interface editor
        /// </summary>
        /// <param name="sender">unknown</param>
        /// <param name="e">unknown</param>
        private void OnViewSelectionChanged(object sender, EventArgs e)
        {
            // Only grid selections are handled. Other senders are ignored.
            if (!(sender is GridSelectionProvider provider))
            {
                return;
            }
            // The matches of all selected rows are collected and set as one XRef selection.
            List<IBrowsable> allElements = new List<IBrowsable>();
            foreach (object elemOfSelection in provider.GetSelectedComponents())
            {
                // A null local path is still passed on, for example for the placeholder proxy row,
                // which is not a grid row.
                string localPath = (elemOfSelection as OpcUaSimaticGridRow)?.GetPropertyAdapter("LocalData")?.PropertyValue as string;
                List<IBrowsable> structElement = GetSelectedStructuredElements(localPath);
                if (structElement != null && structElement.Count > 0)
                {
                    allElements.AddRange(structElement);
                    IBrowsable handeler = m_SourceObject?.GetService<IBrowsable>();
                }
            }
            if (allElements.Count > 0)
            {
                m_LocalSelectionProvider?.SetSelectedComponents(allElements);
            }
        }

        /// <summary>
        /// Returns the structured element for a given local path. Uses local
        /// schema as well as the current structured elements to determine the current
        /// structured element.
        /// </summary>
        /// <param name="localPath">The local path to find</param>
        /// <returns>The structured element</returns>
        private List<IBrowsable> GetSelectedStructuredElements(string localPath)
        {
            // Returns null without the parser service and an empty list when no item matches. The
            // caller treats both as no selection.
            if (m_ItemParserService == null)
            {
                return null;
            }
            List<IBrowsable> elements = new List<IBrowsable>();
            IStructureItem structElement = null;
            m_ItemParserService.TryFindStructuredItemByService(m_ConfigurationObjectId, localPath, ref structElement);
            if (structElement != null)
            {
                // The element can be null if the structured item does not provide IBrowsable.
                elements.Add(structElement.GetService(typeof(IBrowsable)) as IBrowsable);
            }
            return elements;

        }

        #endregion
    }
}
