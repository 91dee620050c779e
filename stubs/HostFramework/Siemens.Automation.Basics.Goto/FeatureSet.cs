// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.Goto
{
    public class FeatureSet
    {
        public static dynamic Current { get; set; }
    }
}
