// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.HwConfiguration.Model
{
    public class DeviceData
    {
        public static dynamic DeviceItems { get; set; }
    }
}
