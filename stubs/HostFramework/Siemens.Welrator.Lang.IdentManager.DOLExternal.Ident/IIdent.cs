// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident
{
    public interface IIdent
    {
    }
}
