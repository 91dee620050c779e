// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Welrator.PlcLanguages.BlockLogic;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface IIECPLBlockCompiler
    {
        bool CheckTarget(IBlock block);
        bool UpdateCompilerSettings(IBlock block);
        bool Attach(IBlock block);
        void Detach();
        bool Compile();
        bool PostCompile();
        bool PreCompile();
        bool UpdateDependencies(bool updateCalls);
    }
}
