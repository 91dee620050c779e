// Part of the stand-in for the host framework.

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
