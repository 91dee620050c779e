// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Meta
{
    public class Action
    {
        public static dynamic DeleteAll { get; set; }
        public static dynamic Move { get; set; }
    }
}
