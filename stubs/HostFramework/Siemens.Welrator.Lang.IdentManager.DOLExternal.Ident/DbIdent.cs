// Part of the stand-in for the host framework.
using Siemens.Welrator.PlcLanguages.TechnologicalService;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident
{
    /// <summary>An operand that names a data block of the in-memory project.</summary>
    public class DbIdent : Ident, IDBBlock
    {
        private readonly ICoreObject m_Block;

        public DbIdent(string name, IdentStates identState, ICoreObject block)
            : base(name, identState)
        {
            m_Block = block;
        }

        public override OperandScope Scope => OperandScope.Global;

        public ICoreObject GetBlock() => m_Block;

        public IDBBlock Get(object nameOrNumber) => Equals(nameOrNumber?.ToString(), Name) ? this : null;
    }
}
