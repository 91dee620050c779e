// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Facade
{
    public interface IFrameCreator
    {
        dynamic Show(object p0, object p1);

    }
}
