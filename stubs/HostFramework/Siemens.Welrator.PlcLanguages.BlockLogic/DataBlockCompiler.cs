// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>The data-block compiler of the block logic: compiles the block's data (nothing to generate here) and reports success.</summary>
    public class DataBlockCompiler : IIECPLBlockCompiler, IDlc
    {
        public IBlock AttachedBlock { get; private set; }

        public bool CheckTarget(IBlock block) => true;

        public bool UpdateCompilerSettings(IBlock block) => true;

        public bool Attach(IBlock block)
        {
            AttachedBlock = block;
            return block != null;
        }

        public void Detach() => AttachedBlock = null;

        public bool Compile() => AttachedBlock != null;

        public bool PostCompile() => true;

        public bool PreCompile() => true;

        public bool UpdateDependencies(bool updateCalls) => true;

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
    }
}
