// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.Model.Idents
{
    public enum BlockType
    {
        CB,
        DB,
        ENUM,
        FB,
        FBT,
        FC,
        MTH,
        OB,
        SDB,
        SDT,
        SFB,
        SFC,
        UDT,
        UNDEF
    }
}
