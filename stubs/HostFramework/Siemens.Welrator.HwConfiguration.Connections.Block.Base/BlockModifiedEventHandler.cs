// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    public delegate void BlockModifiedEventHandler(object sender, string attributeSet, string attributeName);
}
