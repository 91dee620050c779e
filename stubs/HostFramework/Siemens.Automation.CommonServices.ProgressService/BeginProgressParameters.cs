// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices.ProgressService
{
    public class BeginProgressParameters
    {
        public dynamic Caption { get; set; }
        public dynamic Text { get; set; }
        public dynamic DetailedText { get; set; }
        public dynamic Cancelable { get; set; }
        public dynamic Steps { get; set; }
        public dynamic ProgressType { get; set; }
    }
}
