// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    public interface IAddress
    {
        dynamic Type { get; set; }
        dynamic WelratorStorageRefID { get; set; }
    }
}
