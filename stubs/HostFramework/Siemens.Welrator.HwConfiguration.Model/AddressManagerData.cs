// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Model
{
    public static class AddressManagerData
    {
        public const string TypeId = "AddressManager";
    }
}
