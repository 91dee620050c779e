using System.Linq;
using Siemens.Automation.Basics;
using Siemens.Automation.CommonServices;
using Siemens.Automation.DomainServices;
using Siemens.Automation.ObjectFrame;
using Siemens.Welrator.OpcUa.BusinessLogic.Base;

namespace Siemens.Welrator.OpcUa.BusinessLogic.Services.CompileService
{
    /// <summary>
    /// one compile run of the client or server interfaces of a device: the host initializes it with
    /// the command and the compile data, then calls <see cref="Compile"/>
    /// </summary>
    public abstract class CompileRequest
    {
        protected readonly IWorkingContext m_WorkingContext;
        protected readonly IOpcUaService m_OpcUaService;
        protected ICommand m_Command;
        protected IMessagePathFactory m_MessagePathFactory;
        protected IDomainServiceProcessState m_DomainServiceProcessState;
        protected ICompileData m_CompileData;
        protected ICompileCommonData m_CompileCommonData;

        /// <summary>
        /// the object the compile runs on (the device or controller)
        /// </summary>
        protected ICoreObject m_CompileBase;

        protected CompileRequest(IWorkingContext workingContext, IOpcUaService opcUaService)
        {
            m_WorkingContext = workingContext;
            m_OpcUaService = opcUaService;
        }

        /// <summary>
        /// takes the command and the compile data of this run
        /// </summary>
        public virtual void Init(ICommand command, IMessagePathFactory messagePathFactory, IDomainServiceProcessState domainServiceProcessState, ICompileData compileData, ICompileCommonData compileCommonData)
        {
            m_Command = command;
            m_MessagePathFactory = messagePathFactory;
            m_DomainServiceProcessState = domainServiceProcessState;
            m_CompileData = compileData;
            m_CompileCommonData = compileCommonData;
            m_CompileBase = compileData?.CompileBase ?? command?.CommandObjects?.OfType<ICoreObject>().FirstOrDefault();
        }

        /// <summary>
        /// compiles the data of this run
        /// </summary>
        public CompileReturnValue Compile()
        {
            return CompileData();
        }

        /// <summary>
        /// whether the user asked for a complete rebuild
        /// </summary>
        protected bool RebuildAllForced()
        {
            return m_CompileCommonData != null && m_CompileCommonData.RebuildAll;
        }

        protected abstract CompileReturnValue CompileData();
    }
}
