// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Welrator.PlcLanguages.TechnologicalService
{
    public interface IIdent
    {
        Siemens.Welrator.Lang.IdentManager.DOLExternal.Ident.IdentStates IdentState { get; }
        OperandScope Scope { get; }
    string Display();
    }
}
