// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Welrator.PlcLanguages.BlockLogic;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    /// <summary>Compiles the parameters of a technology object's block; the host attaches the block first.</summary>
    public interface IIECPLBlockCompiler
    {
        bool CheckTarget(IBlock block);
        bool UpdateCompilerSettings(IBlock block);
        bool Attach(IBlock block);
        void Detach();
        bool PreCompile();
        bool Compile();
        bool PostCompile();
        bool UpdateDependencies(bool updateCalls);
    }
}
