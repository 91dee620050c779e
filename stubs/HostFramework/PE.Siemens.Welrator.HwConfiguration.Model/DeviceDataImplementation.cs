// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace PE.Siemens.Welrator.HwConfiguration.Model
{
    /// <summary>A device (station) of the project: the project file's objects of this type are made as this class; its logical elements are its targets.</summary>
    public class DeviceDataImplementation : global::Siemens.Welrator.HwConfiguration.Model.ConfigDeviceData
    {
        public DeviceDataImplementation(string typeName, string name)
            : base(typeName, name)
        {
        }
    }
}
