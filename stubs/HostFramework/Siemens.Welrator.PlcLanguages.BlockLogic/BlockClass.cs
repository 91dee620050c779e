// Part of the stand-in for the host framework.

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    public enum BlockClass
    {
        OB,
        FB,
        FC,
        DB,
        Unspecific,
        Instance,
        Udt,
        Technological,
        DataBlock = DB,
        BlkDb = DB,
        BC_UDT = Udt
    }
}
