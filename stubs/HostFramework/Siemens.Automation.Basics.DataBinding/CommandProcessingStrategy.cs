// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.Basics.DataBinding
{
    public class CommandProcessingStrategy
    {
        public static dynamic Direct { get; set; }
        public static dynamic Synchronous { get; set; }
    }
}
