// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    /// <summary>A change of a member of a block interface: the property and its old and new value.</summary>
    public class ChangedEventArgs : EventArgs
    {
        public MemberProperty ChangedProperty { get; set; }

        public IMember Member { get; set; }

        public string NewValue { get; set; }

        public string OldValue { get; set; }
        public dynamic NewName { get; set; }
        public dynamic OldName { get; set; }
    }
}
