// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident
{
    public interface IIdent
    {

        IdentStates IdentState { get; }
        IDBBlock IdentManager { get; }

        string Name { get; }

        Siemens.Welrator.PlcLanguages.TechnologicalService.OperandScope Scope { get; }

    string Display();
    }
}
