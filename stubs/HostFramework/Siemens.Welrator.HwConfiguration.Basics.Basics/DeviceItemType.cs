// Part of the stand-in for the host framework.
using Siemens.Welrator.HwConfiguration.Basics.Basics;
using System;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public class DeviceItemType
    {

        public dynamic InterfaceSubmodule { get; set; }
    }
}
