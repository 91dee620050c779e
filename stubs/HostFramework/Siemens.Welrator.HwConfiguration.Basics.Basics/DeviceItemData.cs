// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public class DeviceItemData
    {
        public static dynamic Elements { get; set; }
    }
}
