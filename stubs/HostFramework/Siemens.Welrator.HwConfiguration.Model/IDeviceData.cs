// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Model
{
    public interface IDeviceData
    {
        dynamic InvariantTypeName { get; set; }
    }
}
