// Part of the stand-in for the host framework.
using Siemens.Welrator.Lang.Model.Idents;

namespace Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident
{
    /// <summary>An operand as written at a pin of a call.</summary>
    public interface IIdent
    {
        string Name { get; }
        IdentStates IdentState { get; }
        OperandScope Scope { get; }
        IDBBlock IdentManager { get; }
    }
}
