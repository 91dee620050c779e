// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.Basics;
using System.Collections.Generic;
using System;
using Siemens.Welrator.PlcLanguages.BlockLogic;
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>
    /// The host's data-block compiler for S7-1200/1500 (plus) code, under its DLC id
    /// "IECPL.Plus.DataBlockCompiler" (and "IECPL.Classic.DataBlockCompiler"): the stand-in generates no code, so a block it is attached to compiles.
    /// </summary>
    public class DataBlockCompiler : IIECPLBlockCompiler, IDlc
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

        public IBlock AttachedBlock { get; private set; }

        public bool Attach(IWorkingContext workingContext)
        {
            WorkingContext = workingContext;
            return true;
        }

        public void PostAttach() { }

        public void PreDetach() { }

        void IDlc.Detach() { }

        public PreDetachResults CanUnload => PreDetachResults.CanUnload;

        public IDlc Clone(IWorkingContext workingContext) => null;

        public string ClassName => GetType().FullName;

        public IWorkingContext WorkingContext { get; private set; }

        /// <summary>The steps of all data-block compilers of the process, e.g. "Compile PLC_1_Connection_DB".</summary>
        public static List<string> Steps { get; } = new List<string>();

        private string Name => (m_Block?.CoreObject as CoreObject)?.Name;
    }
}
