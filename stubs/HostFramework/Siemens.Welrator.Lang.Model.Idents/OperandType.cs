// Part of the stand-in for the host framework.

using System;
namespace Siemens.Welrator.Lang.Model.Idents
{
    public enum OperandType
    {
        ComplexElem,
        DB_Block,
        DB_Variable,
        Db
    }
}
