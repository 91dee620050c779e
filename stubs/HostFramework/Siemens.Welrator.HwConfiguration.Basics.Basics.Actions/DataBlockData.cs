// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.HwConfiguration.Basics.Basics.Actions
{
    public class DataBlockData
    {
        public static dynamic FullName { get; set; }
    }
}
