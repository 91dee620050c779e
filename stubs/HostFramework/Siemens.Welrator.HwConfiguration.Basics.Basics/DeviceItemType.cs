// Part of the stand-in for the host framework.

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public class DeviceItemType : IDeviceItemType
    {
        public bool InterfaceSubmodule { get; set; }

        /// <summary>The device item type of a device (of its attributes).</summary>
        public static DeviceItemType Get(object device) => device == null ? null : new DeviceItemType();
    }
}
