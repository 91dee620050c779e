// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class ChangedEventArgs
    {
        public dynamic ChangedProperty { get; set; }
        public dynamic Member { get; set; }
        public dynamic NewValue { get; set; }
        public dynamic OldValue { get; set; }
    }
}
