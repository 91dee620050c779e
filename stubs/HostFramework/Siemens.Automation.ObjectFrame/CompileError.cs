// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame
{
    public class CompileError
    {
        public dynamic FeedbackId { get; set; }
        public dynamic Message { get; set; }
        public dynamic NavInfo { get; set; }
    }
}
