// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Model
{
    public interface IDeviceItemData
    {
        dynamic InvariantTypeName { get; set; }
        long DeviceItemType { get; set; }
        dynamic FwVersion { get; set; }
    }
}
