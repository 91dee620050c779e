// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public enum CompileNeededFor
    {
        No,
        Yes,
        CheckNotPassed,

        CodeMustUpdate,

        OnlineUpdateOfLogicForbidden,

        SourceOnly
    }
}
