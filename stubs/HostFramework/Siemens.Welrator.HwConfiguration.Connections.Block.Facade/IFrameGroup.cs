// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Facade
{
    public interface IFrameGroup : IFrameCreator
    {

        dynamic Show(params object[] args);
    }
}
