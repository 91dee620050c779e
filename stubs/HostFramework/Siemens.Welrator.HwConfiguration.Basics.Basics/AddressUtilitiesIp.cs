// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public class AddressUtilitiesIp
    {
        public static dynamic DefaultGatewayEnabled(params object[] args) => null;
        public static dynamic InSubnet(params object[] args) => null;
        public static dynamic IsValid(params object[] args) => null;
    }
}
