// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Common.Constants
{
    public static class ConnectionChangedReasonCode
    {
        public const byte RemoteTarget = 1;
        public const byte LocalNodeConnPoint = 2;
        public const byte RemoteNodeConnPoint = 3;
        public const byte ActiveConnection = 4;
        public const byte ConnectionName = 5;
        public const byte RemoteAddress = 6;
        public const byte UepMode = 7;
    }
}
