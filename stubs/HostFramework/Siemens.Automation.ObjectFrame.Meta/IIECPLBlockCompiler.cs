// Part of the stand-in for the host framework.
using System;

using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;
using Siemens.Automation.ObjectFrame.Meta;
using Siemens.Welrator.PlcLanguages.BlockLogic;

namespace Siemens.Automation.ObjectFrame.Meta
{
    public interface IIECPLBlockCompiler
    {
        bool Attach(IBlock block);
        void Detach();
        bool UpdateDependencies(bool updateCalls);
        bool PreCompile();
        bool Compile();
        bool PostCompile();
        bool CheckTarget(IBlock block);
        bool UpdateCompilerSettings(IBlock block);
    }
}
