// Part of the stand-in for the host framework.

namespace Siemens.Welrator.Lang.Model.Blocks
{
    public enum DatablockType
    {
        ARRAY_DB,
        AUTHOR_DB_OF_TYPE,
        IDB_OF_CB,
        IDB_OF_FB,
        IDB_OF_FBT,
        IDB_OF_SDT,
        IDB_OF_SFB,
        SHARED_DB,
        UNDEF,
        Global,
        Instance,
        GlobalTOObject
    }
}
