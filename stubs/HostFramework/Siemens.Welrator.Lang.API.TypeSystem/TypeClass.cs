// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.API.TypeSystem
{
    public enum TypeClass
    {
        Unknown,
        Bool,
        Byte,
        Word,
        DWord,
        LWord,
        SInt,
        Int,
        DInt,
        LInt,
        USInt,
        UInt,
        UDInt,
        ULInt,
        Real,
        LReal,
        Char,
        WChar,
        String,
        WString,
        Time,
        TimeSpan,
        Pointer,
        Block_DB,
        Block_FC,
        HwSubmodule,

        dtAny,

        ARRAY_OF_STRUCT,

        Instance,

        STRUCT,

        StaticFunctionBlock,

        UNKNOWN = Unknown,
        REAL = Real
    }
}
