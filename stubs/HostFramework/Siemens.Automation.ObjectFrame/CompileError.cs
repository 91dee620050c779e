// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame
{
    public class CompileError
    {
        public static dynamic FeedbackId { get; set; }
        public static dynamic Message { get; set; }
        public static dynamic NavInfo { get; set; }
    }
}
