// Part of the stand-in for the host framework.
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident
{
    /// <summary>An operand of the in-memory project: a data block when one is found under its name, else undefined.</summary>
    public class Ident : IDBBlock
    {
        private readonly ICoreObject m_Block;

        public Ident(string name, IdentStates identState, ICoreObject block)
        {
            Name = name;
            IdentState = identState;
            m_Block = block;
        }

        public string Name { get; }

        public IdentStates IdentState { get; }

        public OperandScope Scope => m_Block != null ? OperandScope.Global : OperandScope.Invalid;

        public IDBBlock IdentManager => this;

        public ICoreObject GetBlock() => m_Block;

        public IDBBlock Get(object nameOrNumber) => Equals(nameOrNumber?.ToString(), Name) ? this : null;

        public override string ToString() => Name;

        public string Display() => default;

        Siemens.Welrator.PlcLanguages.TechnologicalService.OperandScope IIdent.Scope { get { return Scope; } }
    }
}
