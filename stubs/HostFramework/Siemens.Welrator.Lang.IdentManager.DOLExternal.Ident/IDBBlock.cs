// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident
{
    public interface IDBBlock : IIdent
    {
        ICoreObject GetBlock();

        IDBBlock Get(object nameOrNumber);
    }
}
