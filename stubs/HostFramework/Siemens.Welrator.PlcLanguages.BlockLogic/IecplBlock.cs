// Part of the stand-in for the host framework.
using System;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.BusinessLogic;
using Siemens.Automation.CommonServices;
using Siemens.Welrator.PlcLanguages.GlobalSearch;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>
    /// A block of the program as the block logic hands it to compilers and hooks: its core object,
    /// header (version from the "HeaderVersion" attribute), controller, compile state and feedback.
    /// </summary>
    public class IecplBlock : IBlock, IBusinessLogicObject, IIECPLObject, IServiceProvider
    {
        public IecplBlock(ICoreObject coreObject, IFeedbackContext feedbackContext)
        {
            CoreObject = coreObject;
            FeedbackContext = feedbackContext;
            Header = new BlockHeader(coreObject);
            PLC = new PlcInfo(coreObject);
        }

        public ICoreObject CoreObject { get; }

        public IFeedbackContext FeedbackContext { get; }

        public object TargetContext => "ClassicCode";

        public CompileNeededFor CompileState { get; set; } = CompileNeededFor.Yes;

        public IBlockHeader Header { get; }

        public IPLCInfo PLC { get; }

        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : (CoreObject as IServiceProvider)?.GetService(serviceType);

        private class BlockHeader : IBlockHeader
        {
            private readonly ICoreObject m_CoreObject;

            public BlockHeader(ICoreObject coreObject)
            {
                m_CoreObject = coreObject;
            }

            public string Version => (m_CoreObject as CoreObject)?.GetAttribute("HeaderVersion") as string ?? "1.0";
        }

        /// <summary>
        /// The controller of the block as the block logic sees it: its environment (the accessible devices or a
        /// card reader), whether it is a classic controller, and its scope, from the family of the controller.
        /// </summary>
        private class PlcInfo : IPLCInfo
        {
            private readonly ICoreObject m_CoreObject;

            public PlcInfo(ICoreObject coreObject)
            {
                m_CoreObject = coreObject;
            }

            public Siemens.Welrator.Lang.Blocks.DOLExternal.TargetEnvironment Environment =>
                m_CoreObject.IsScopeCardReader() ? Siemens.Welrator.Lang.Blocks.DOLExternal.TargetEnvironment.OFCR
                : m_CoreObject.IsScopeLifeList() ? Siemens.Welrator.Lang.Blocks.DOLExternal.TargetEnvironment.OFOP
                : Siemens.Welrator.Lang.Blocks.DOLExternal.TargetEnvironment.None;

            public bool IsClassicPLC => m_CoreObject.IsClassicPLC();

            public PlcScope PlcScope =>
                IecplUtilities.Family(m_CoreObject) == "S7-300" ? PlcScope.S7_300_D7SC_S71500
                : IecplUtilities.Family(m_CoreObject) == "S7-400" ? PlcScope.S7_400_S71500
                : PlcScope.Unknown;
        }

        public dynamic SetExpandoBlockAttribute(object p0, object p1) => default;

        public dynamic GetExpandoBlockAttribute(object p0) => default;

        public dynamic ControllerTarget { get; set; }

        /// <summary>A yes/no attribute of the block: the core object's attribute of that name.</summary>
        public bool GetBlockAttribute(Siemens.Welrator.PLInterface.BlockAttribute attribute)
        {
            return string.Equals((CoreObject as CoreObject)?.GetAttribute(attribute.ToString()) as string, "true", StringComparison.OrdinalIgnoreCase);
        }

        public dynamic IsReadOnly { get; set; }
    }
}
