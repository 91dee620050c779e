/*
 * Decides whether a target counts as online for the wizard editor and passes online-state changes
 * on to it. The online service is loaded lazily through the editor support's working context,
 * cached and subscribed to once; Unregister removes that subscription and clears the cache.
 * IsTargetOnline checks the online service, the block kind and whether the environment is
 * read-only. IsHandleTargetOnline asks the wizard service and then, once per helper, searches for
 * a substitute object.
 */
using System;
using Siemens.Automation.DomainServices;
using Siemens.Automation.Basics;
using Siemens.Welrator.Evvaza.Communications._Enums;
using Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Evvaza.Communications._Helpers
{
    public class WizardOnlineHelper
    {

        private bool m_SubstituteSearchOk;
        private Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase m_EditorSupport;
        private Siemens.Automation.DomainServices.IOnlineService m_OnlineService;
        public WizardOnlineHelper(EditorSupportBase editorSupport)
        {
            m_EditorSupport = editorSupport;
        }

        public Siemens.Automation.DomainServices.IOnlineService OnlineService
        {
            get
            {
                // A cached service is returned as it is, so the event handler is attached only
                // when the service is first loaded. Without editor support, the cached value is
                // returned even if it is null.
                if (m_OnlineService != null || m_EditorSupport == null)
                {
                    return m_OnlineService;
                }

                IWorkingContext workingContext = m_EditorSupport.WorkingContext;

                if (workingContext != null)
                {
                    m_OnlineService = workingContext.DlcManager.Load("Siemens.Automation.DomainServices.OnlineService") as IOnlineService;
                }

                if (m_OnlineService != null)
                {
                    m_OnlineService.OnlineStateChanged += new EventHandler<OnlineStateChangedEventArgs>(OnlineService_OnlineStateChanged);
                }
                return m_OnlineService;
            }
        }

        /// <summary>
        /// Replaces the editor support for later calls; an online service that is already cached
        /// stays in use.
        /// </summary>
        internal  void SetEditorSupport(EditorSupportBase editorSupport)
        {
            m_EditorSupport = editorSupport;
        }
        public bool IsHandleTargetOnline(ICoreObject target)
        {
            if (target == null || m_EditorSupport == null)
            {
                return false;
            }

            Siemens.Welrator.Evvaza.Communications.WizardBase.WizardConnectorServiceBase wizardConnectorService = m_EditorSupport.ConnectorService;

            if (wizardConnectorService == null)
            {
                return false;
            }

            if (wizardConnectorService.WizardService.IsTargetOnline(target))
            {
                return true;
            }

            // The substitute search runs at most once per helper. After the flag is set, a target
            // the wizard service reports offline gives false.
            if (m_SubstituteSearchOk)
            {
                return false;
            }

            m_SubstituteSearchOk = true;
            return WizardBase.WizardSubstituteUtilities.HasSubstituteObject(wizardConnectorService.WizardService.EvvazaBasicsFacade, target);
        }

        public bool IsTargetOnline(ICoreObject target)
        {
            if (OnlineService == null || target == null)
            {
                return false;
            }

            // A target counts as online when the editor reports an online project block or the
            // service reports Online. It also counts as online when the property page environment
            // is read-only.
            BlockKind blockType = m_EditorSupport.GetBlockKind(target);

            if (blockType == BlockKind.OnlineProject || OnlineService.GetOnlineState(target) == Siemens.Automation.DomainModel.TargetOnlineState.Online)
            {
                return true;
            }

            if ((m_EditorSupport.PropertyPageSupportFacade != null) && (m_EditorSupport.PropertyPageSupportFacade.IsEnvironmentReadOnly))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// After this, the next OnlineService access loads the service again and subscribes again.
        /// </summary>
        internal void Unregister()
        {
            if (m_OnlineService != null)
            {
                OnlineService.OnlineStateChanged -= new EventHandler<OnlineStateChangedEventArgs>(OnlineService_OnlineStateChanged);
            }

            m_OnlineService = null;
        }

        internal void OnlineService_OnlineStateChanged(Object sender, OnlineStateChangedEventArgs e)
        {
            // Only transitions between online and offline are passed on; other transitions are
            // ignored.
            if (e.StateTransition == OnlineStateTransition.FromOnlineToOffline || e.StateTransition == OnlineStateTransition.FromOfflineToOnline)
            {
                m_EditorSupport.HandleOnlineEvent(sender, e);
            }
        }
    }
}
