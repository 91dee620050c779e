// Part of the stand-in for the host framework.
using Siemens.Welrator.PlcLanguages.TechnologicalService;

namespace Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident
{
    /// <summary>An operand of the in-memory project: undefined unless it names a data block of the project (a DbIdent).</summary>
    public class Ident : IIdent
    {
        public Ident(string name, IdentStates identState)
        {
            Name = name;
            IdentState = identState;
        }

        public string Name { get; }

        public IdentStates IdentState { get; }

        public virtual OperandScope Scope => OperandScope.Invalid;

        /// <summary>The ident manager that resolves names: the data block itself for a data block operand, none for another.</summary>
        public IDBBlock IdentManager => this as IDBBlock;

        public override string ToString() => Name;

        public string Display() => default;
    }
}
