// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    public enum RibbonButtonType
    {
        SetValue
    }
}
