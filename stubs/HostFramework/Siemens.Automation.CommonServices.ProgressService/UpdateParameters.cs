// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices.ProgressService
{
    public class UpdateParameters
    {
        public dynamic Text { get; set; }
        public dynamic DetailedText { get; set; }
        public dynamic Step { get; set; }
    }
}
