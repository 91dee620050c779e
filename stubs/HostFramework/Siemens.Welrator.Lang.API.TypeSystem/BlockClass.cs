// Part of the stand-in for the host framework.
namespace Siemens.Welrator.Lang.API.TypeSystem
{
    public enum BlockClass
    {
        DB,
        BlkDb = DB,
        DataBlock = DB,
        Udt,
        BC_UDT = Udt,
        Technological
    }
}
