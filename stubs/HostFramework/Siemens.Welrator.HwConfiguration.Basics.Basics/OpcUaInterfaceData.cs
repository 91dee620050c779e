// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics
{
    public class OpcUaInterfaceData
    {
        public static dynamic CreateInstance(params object[] args) => null;
    }
}
