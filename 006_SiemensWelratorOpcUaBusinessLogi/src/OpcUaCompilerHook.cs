/*
 * Acts as a block compiler that forwards each compile step to a standard data-block compiler
 * loaded as a DLC, and as a copy hook that passes data block copies to the OPC UA block service.
 * Attach must succeed before the other compiler steps do anything; before Attach and after Detach,
 * each step returns false. The block service is looked up on first use and cached for later
 * copies.
 */
using System;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;
using Siemens.Welrator.OpcUa.BusinessLogic.Wrapper.Spl;
using Siemens.Welrator.PlcLanguages.BlockLogic;

namespace Siemens.Welrator.OpcUa.BusinessLogic
{
    class OpcUaCompilerHook : DlcBase, IIECPLBlockCompiler, IIECPLCopyHook
    {
        private IIECPLBlockCompiler m_StandardCompiler;
        private IOpcUaBlockService m_OpcUaBlockService;

        /// <summary>
        /// Loads the OPC UA service DLC, asks it for IOpcUaService and takes IOpcUaBlockService
        /// from that service's factory. If any step yields nothing, the property returns null and
        /// tries again on the next access.
        /// </summary>
        private IOpcUaBlockService OpcUaBlockService
        {
            get
            {
                if (m_OpcUaBlockService == null)
                {
                    // ReSharper disable once SuspiciousTypeConversion.Global
                    IServiceProvider serviceProvider = WorkingContext.DlcManager.Load(
                        "Siemens.Welrator.OpcUa.BusinessLogic.Base.OpcUaServiceDlc") as IServiceProvider;
                    m_OpcUaBlockService = serviceProvider?.GetService(
                        typeof(IOpcUaService)) is IOpcUaService opcUaManagedFacade
                        ? opcUaManagedFacade.ServiceFactory.GetService<IOpcUaBlockService>()
                        : null;
                }

                return m_OpcUaBlockService;
            }
        }

        private OpcUaCompilerHook()
        {
        }

        #region IIECPLBlockCompiler
        bool IIECPLBlockCompiler.Attach(IBlock block)
        {
            if (block == null)
            {
                return false;
            }

            m_StandardCompiler = WorkingContext.DlcManager.Load(
                "IECPL.Plus.DataBlockCompiler") as IIECPLBlockCompiler;
            // Returns false when the standard compiler cannot be loaded or when it rejects the
            // block.
            return m_StandardCompiler?.Attach(block) ?? false;
        }

        void IIECPLBlockCompiler.Detach()
        {
            m_StandardCompiler?.Detach();
            // The compiler is detached before its DLC is unloaded. The reference is then cleared,
            // so the later compiler steps return false until the next Attach.
            WorkingContext.DlcManager.Unload((IDlc)m_StandardCompiler);
            m_StandardCompiler = null;
        }

        bool IIECPLBlockCompiler.UpdateDependencies(bool updateCalls)
        {
            return m_StandardCompiler?.UpdateDependencies(updateCalls) ?? false;
        }

        bool IIECPLBlockCompiler.PreCompile()
        {
            return m_StandardCompiler?.PreCompile() ?? false;
        }

        bool IIECPLBlockCompiler.Compile()
        {
            return m_StandardCompiler?.Compile() ?? false;
        }

        bool IIECPLBlockCompiler.PostCompile()
        {
            return m_StandardCompiler?.PostCompile() ?? false;
        }

        bool IIECPLBlockCompiler.CheckTarget(IBlock block)
        {
            return m_StandardCompiler?.CheckTarget(block) ?? false;
        }

        bool IIECPLBlockCompiler.UpdateCompilerSettings(IBlock block)
        {
            return m_StandardCompiler?.UpdateCompilerSettings(block) ?? false;
        }
        #endregion

        #region IIECPLCopyHook
        public void OnCopy(Siemens.Automation.ObjectFrame.Meta.Action action, ICoreObject sourceObject, ICoreObject targetObject, ICopyContext copyContext)
        {
            // The copy context's OperationScope is passed through to the block service along with
            // the source and target objects.
            OpcUaBlockService.DataBlockCopy(sourceObject, targetObject, copyContext.OperationScope);
        }
        #endregion
    }
}
