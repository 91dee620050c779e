using Siemens.Welrator.Evvaza.Communications._BusinessLogic;
using Siemens.Welrator.HwConfiguration.Connections.Model;
using Siemens.Welrator.Lang.Model.Blocks;
using System;
using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.Evvaza.Communications._Interfaces;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;
using Siemens.Welrator.Evvaza.Communications.Utilities;
using Siemens.Welrator.Evvaza.Communications.WizardBase;
using Siemens.Welrator.PlcLanguages.BlockLogic;


namespace Siemens.Welrator.Evvaza.Communications
{
    /// <summary>
    /// Delete hook that removes a UDT's local connection point when the UDT is deleted. The UDT
    /// linked to the remote point is marked for automatic deletion.
    /// </summary>
    public class WizardIecplDeleteHook : IDlc, IIECPLDeleteHook
    {
        private IWorkingContext m_WorkingContext;
        private IConnService m_ConnService;

        public bool Attach(IWorkingContext workingContext)
        {
            m_WorkingContext = workingContext;
            return true;
        }

        PreDetachResults IDlc.CanUnload
        {
            get { return PreDetachResults.CanDetach; }
        }

        string IDlc.ClassName
        {
            get { return GetType().FullName; }
        }

        IDlc IDlc.Clone(IWorkingContext workingContext)
        {
            return null;
        }

        void IDlc.Detach()
        {
        }

        void IDlc.PostAttach()
        {
            // The connection service is loaded only after attach, once the working context is
            // known; PreDetach unloads it again.
            if (m_WorkingContext != null)
                m_ConnService = m_WorkingContext.DlcManager.Load("Siemens.Welrator.HwConfiguration.Connections.Block.Base.ConnectionService", false) as IConnService;
        }

        void IDlc.PreDetach()
        {
            if (m_ConnService == null)
                return;
            m_WorkingContext.DlcManager.Unload(m_ConnService as IDlc);
            m_ConnService = null;
        }

        IWorkingContext IDlc.WorkingContext
        {
            get { return m_WorkingContext; }
        }

        void IIECPLDeleteHook.PrepareObjectForDeletion(ICoreObject coreObject, HookingContext hookingContext)
        {
            // do nothing
        }

        /// <summary>
        /// Delete the local connpoint and mark the UDT assigned to the remote connpoint for automatic deletion
        /// </summary>
        /// <param name="coreObject"></param>
        /// <param name="hookingContext"></param>
        void IIECPLDeleteHook.ObjectDeleted(ICoreObject coreObject, HookingContext hookingContext)
        {
            // UDTs with no stored connection point GUID are ignored. The Guid constructor throws
            // on a malformed value, unlike the TryParse used in ProgConnPointHandler.
            string connPointGuidString = coreObject.GetGenericAttributeSet<IExpandoInformationData>(false).GetAttribute("ConnPointGuid") as string;
            if (String.IsNullOrEmpty(connPointGuidString))
                return;
            //remove connpoint
            ICoreObject localConnPoint = coreObject.Context.LookupInstanceByGuid(new Guid(connPointGuidString)).FirstOrDefault();
            if (localConnPoint == null)
                return;
            // The remote point is resolved before the local one is deleted, since the link is read
            // from the local point.
            ICoreObject remoteConnPoint = m_ConnService.ConnLinkModel.GetRemoteConnPoint(localConnPoint);


            using (WizardBlockService wizardBlockService = new WizardBlockService(m_WorkingContext))
            {
                // The block service is disposed by the using block before the local point is
                // deleted.
                ICoreObject remoteUDT = ProgConnPointHandler.GetUdtAssignedToConnPoint(remoteConnPoint, wizardBlockService);

                WizardUtilities.SetAutoDeleteDb(remoteUDT, true);

            }

            localConnPoint.Delete();
        }
    }

    /// <summary>
    /// Data block compiler that hands compilation to the standard classic or plus compiler. Before
    /// the standard dependency update it refreshes the partner connection point GUID.
    /// </summary>
    public class OUCCompileBL : IDlc, IIECPLCreateHook, IIECPLBlockCompiler, IIECPLConvertHook, IDisposable
    {
        private bool m_Disposed;

        private IWorkingContext m_WorkingContext;
        private ICoreObject m_CoreObject;
        private IIECPLBlockCompiler m_StandardCompiler;

        private IIECPLBlockCompiler StandardCompiler
        {
            get { return m_StandardCompiler; }
        }

        public bool Attach(IWorkingContext workingContext)
        {
            m_WorkingContext = workingContext;
            return true;
        }

        PreDetachResults IDlc.CanUnload { get { return PreDetachResults.CanDetach; } }

        string IDlc.ClassName { get { return GetType().FullName; } }

        IDlc IDlc.Clone(IWorkingContext workingContext)
        {
            return null;
        }

        void IDlc.Detach()
        {
            Dispose();
        }

        void IDlc.PostAttach()
        {
        }

        void IDlc.PreDetach()
        {
        }

        IWorkingContext IDlc.WorkingContext
        {
            get { return m_WorkingContext; }
        }

        void IIECPLCreateHook.OnCreate(IIECPLObject createdObject, HookingContext hookContext)
        {
        }


        bool IIECPLBlockCompiler.Attach(IBlock block)
        {
            if (block == null)
                return false;

            m_CoreObject = block.CoreObject;

            // When the compiler is attached without a DLC attach, the working context comes from
            // the block's own context.
            if (m_WorkingContext == null)
                m_WorkingContext = ((IDlc)m_CoreObject.Context).WorkingContext;

            if (block.ControllerTarget.IsSystemClassic())
            {
                // The standard compiler is picked by controller family on every attach; later
                // calls depend on this load succeeding.
                m_StandardCompiler = m_WorkingContext.DlcManager.Load("IECPL.Classic.DataBlockCompiler") as IIECPLBlockCompiler;
            }
            else
            {
                m_StandardCompiler = m_WorkingContext.DlcManager.Load("IECPL.Plus.DataBlockCompiler") as IIECPLBlockCompiler;
            }
            return StandardCompiler.Attach(block);
        }

        bool IIECPLBlockCompiler.Compile()
        {
            bool result = false;
            // Without an attached block the compile reports failure rather than calling the
            // standard compiler.
            if (m_CoreObject != null)
            {
                result = StandardCompiler.Compile();
            }
            return result;
        }

        void IIECPLBlockCompiler.Detach()
        {
            StandardCompiler.Detach();

            Dispose();
        }

        bool IIECPLBlockCompiler.PostCompile()
        {
            return StandardCompiler.PostCompile();
        }

        bool IIECPLBlockCompiler.PreCompile()
        {
            return StandardCompiler.PreCompile();
        }

        /// <summary>
        /// Copies the remote UDT's reference GUID into the local UDT's partner attribute and
        /// revalidates the remote IP address. Returns false when any partner in the chain is
        /// missing or the block structure is unsupported.
        /// </summary>
        internal static bool UpdateDependencies(IWorkingContext workingContext, ICoreObject udtDb)
        {
            if (workingContext == null || udtDb == null)
                return false;

            Communications.LanguageEditorSupport.EditorSupportBase editorSupport = CreateEditorSupport(workingContext, udtDb);

            // The finally block unloads the editor support on every return path, including the
            // early ones.
            try
            {
                if (editorSupport == null)
                    return false;

                ITService service = editorSupport.ConnectorService.WizardService;

                if (!WizardBlockService.IsBlockStructureSupported(udtDb))
                    return false;

                IWizardDataObject localWdo = WizardDataObject.CreateDataObject(service, udtDb, DataLayerPartner.Local, false);

                ICoreObject remoteUdt = localWdo.GetRemoteUdt();

                if (remoteUdt == null)
                    return false;

                IWizardDataObject remoteWdo = WizardDataObject.CreateDataObject(service, remoteUdt, DataLayerPartner.Remote, false);

                if (remoteWdo == null)
                    return false;

                string referenceConnPointGuid = ProgConnPointHandler.GetReferenceConnPointGuidFromUdt(remoteWdo.CoreObject);
                ProgConnPointHandler.SetRemoteConnPointGuidToUdt(localWdo.CoreObject, referenceConnPointGuid);

                WizardControllerTarget remoteTarget = localWdo.GetRemoteTarget();

                return service.BlockService.ValidateUpdateRemoteIpAddress(remoteTarget.Target, localWdo, remoteWdo);
            }
            finally
            {
                if (editorSupport != null)
                    workingContext.DlcManager.Unload(editorSupport);
            }
        }

        bool IIECPLBlockCompiler.UpdateDependencies(bool updateCalls)
        {
            // The result is ignored, so a failed partner update never stops the standard
            // dependency update.
            UpdateDependencies(m_WorkingContext, m_CoreObject);
            var res = StandardCompiler.UpdateDependencies(updateCalls);
            return res;
        }

        bool IIECPLBlockCompiler.CheckTarget(IBlock block)
        {
            return true;
        }

        bool IIECPLBlockCompiler.UpdateCompilerSettings(IBlock block)
        {
            return true; 
        }

        void IIECPLConvertHook.OnConvert(ICoreObject convertedObject, IConvertInfo conversionInfo)
        {
        }

        private static Communications.LanguageEditorSupport.EditorSupportBase CreateEditorSupport(IWorkingContext workingContext, ICoreObject coreObject)
        {
            ICoreObject target = coreObject.GetTarget();

            // The cast throws if the loaded DLC is of another type, so the null check in the
            // caller only covers a null result.
            Communications.LanguageEditorSupport.EditorSupportBase editorSupport = (Communications.LanguageEditorSupport.EditorSupportBase)workingContext.DlcManager.Load("Siemens.Welrator.Evvaza.Communications.LanguageEditorSupport.EditorSupportBase");
            editorSupport.Load();

            Communications.OUCWizard.OUCConnectorService conService = new Communications.OUCWizard.OUCConnectorService(workingContext, editorSupport);
            // The new service is reached through the editor support; UpdateDependencies reads it
            // back from ConnectorService.
            conService.WizardService = new Communications.OUCWizard.OUCService(editorSupport, target, workingContext);

            return editorSupport;
        }

        public void Dispose()
        {   
			// Passing !m_Disposed makes a second call return early, so repeated Detach calls are
			// harmless.
			Dispose(!m_Disposed);
			GC.SuppressFinalize(this);
        }

		private void Dispose(bool disposing)
		{
			if (!disposing)
				return;

			m_Disposed = true;
			m_WorkingContext = null;
			m_CoreObject = null;
			m_StandardCompiler = null;
		}
    }
}
