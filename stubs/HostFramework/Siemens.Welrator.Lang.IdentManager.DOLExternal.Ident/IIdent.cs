// Part of the stand-in for the host framework.
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident
{
    /// <summary>An operand as the program names it: its text, its state and its scope.</summary>
    public interface IIdent
    {
        IdentStates IdentState { get; }

        OperandScope Scope { get; }

        string Display();
    }
}
