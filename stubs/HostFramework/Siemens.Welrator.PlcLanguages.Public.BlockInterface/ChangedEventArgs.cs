// Part of the stand-in for the host framework.
using System;

namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class ChangedEventArgs : EventArgs
    {
        public ChangedEventArgs(IMember member, MemberProperty changedProperty)
        {
            Member = member;
            ChangedProperty = changedProperty;
        }

        public IMember Member { get; }

        public MemberID MemberID => Member?.MemberID ?? default(MemberID);

        public MemberProperty ChangedProperty { get; }

        public string NewValue { get; set; }

        public string OldValue { get; set; }

        public bool IsFromUndoAction { get; set; }

        public dynamic NewName { get; set; }

        public dynamic OldName { get; set; }
    }
}
