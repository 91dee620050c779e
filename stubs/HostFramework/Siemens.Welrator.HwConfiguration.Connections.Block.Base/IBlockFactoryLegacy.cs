// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    public interface IBlockFactoryLegacy
    {
        dynamic GetNextFreeBlockNumber(object p0, object p1, object p2);
        dynamic GetUniqueName(object p0, object p1);
        dynamic CreateDatablock(object p0, object p1, object p2, object p3, object p4, object p5);

        dynamic CreateDatablock(params object[] args);

        dynamic GetUniqueName(params object[] args);
    }
}
