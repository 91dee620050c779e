// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Connections.Block.Base
{
    public static class BlockLookupUtil
    {
        public static ICoreObject[] FindBlockByAddress(object p0, object p1, object p2) { return default(ICoreObject[]); }
    }
}
