// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public enum OperandScope
    {
        LOCAL,
        GLOBAL,
        Invalid,
        Constant,
        Global,
        Instance
    }
}
