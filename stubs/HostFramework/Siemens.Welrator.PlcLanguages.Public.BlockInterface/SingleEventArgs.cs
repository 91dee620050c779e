// Part of the stand-in for the host framework.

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
