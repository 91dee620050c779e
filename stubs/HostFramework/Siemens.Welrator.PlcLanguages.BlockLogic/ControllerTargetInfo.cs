// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Automation.Basics;
using Siemens.Automation.ObjectFrame;

namespace Siemens.Welrator.PlcLanguages.BlockLogic
{
    /// <summary>The controller of a block: classic unless its Subtype names an S7-1200 or S7-1500.</summary>
    public class ControllerTargetInfo
    {
        public ControllerTargetInfo(CoreObject target)
        {
            Target = target;
        }

        public CoreObject Target { get; }

        public bool IsSystemClassic()
        {
            string subtype = Target?.GetAttribute("Subtype") as string ?? string.Empty;
            return !(subtype.StartsWith("S71200", StringComparison.Ordinal) || subtype.StartsWith("S71500", StringComparison.Ordinal));
        }
    }
}
