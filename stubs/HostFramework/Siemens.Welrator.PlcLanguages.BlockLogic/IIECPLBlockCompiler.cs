// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public interface IIECPLBlockCompiler
    {
        bool Attach(IBlock block);
        bool Compile();
        void Detach();
        bool PostCompile();
        bool PreCompile();
        bool UpdateDependencies(bool updateCalls);
        bool CheckTarget(IBlock block);
        bool UpdateCompilerSettings(IBlock block);
    }
}
