// Part of the stand-in for the host framework.
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace IECPL.Classic
{
    /// <summary>
    /// The host's data-block compiler for S7-300/400 (classic) code, under its DLC id
    /// "IECPL.Classic.DataBlockCompiler": the stand-in generates no code, so a block it is attached to compiles.
    /// </summary>
    public class DataBlockCompiler : IIECPLBlockCompiler
    {
        private IBlock m_Block;

        public bool CheckTarget(IBlock block) => block != null;

        public bool UpdateCompilerSettings(IBlock block) => block != null;

        public bool Attach(IBlock block)
        {
            m_Block = block;
            return block != null;
        }

        public void Detach() => m_Block = null;

        public bool PreCompile() => m_Block != null;

        public bool Compile() => m_Block != null;

        public bool PostCompile() => m_Block != null;

        public bool UpdateDependencies(bool updateCalls) => m_Block != null;
    }
}
