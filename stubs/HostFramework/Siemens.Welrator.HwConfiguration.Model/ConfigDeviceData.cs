// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.HwConfiguration.Model
{
    /// <summary>The model type of a configured device (station): the project's devices are of it.</summary>
    public class ConfigDeviceData : CoreObject
    {
        public ConfigDeviceData(string typeName, string name)
            : base(typeName, name)
        {
        }
    }
}
