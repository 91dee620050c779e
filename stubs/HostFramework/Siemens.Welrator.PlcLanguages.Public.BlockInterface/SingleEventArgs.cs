// Part of the stand-in for the host framework.

using System;
using System.Collections.Generic;
namespace Siemens.Welrator.PlcLanguages.Public.BlockInterface
{
    public class SingleEventArgs : ChangedEventArgs
    {
        public SingleEventArgs(IMember member, MemberProperty changedProperty, EventCause eventCause)
            : base(member, changedProperty)
        {
            EventCause = eventCause;
        }

        public EventCause EventCause { get; }
    }
}
