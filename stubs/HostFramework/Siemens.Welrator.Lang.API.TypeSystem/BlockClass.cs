// Part of the stand-in for the host framework.
namespace Siemens.Welrator.Lang.API.TypeSystem
{
    public enum BlockClass
    {
        Unspecific,
        DB,
        DataBlock = DB,
        BlkDb = DB,
        Instance,
        Udt,
        BC_UDT = Udt,
        Technological,
        OB
    }
}
