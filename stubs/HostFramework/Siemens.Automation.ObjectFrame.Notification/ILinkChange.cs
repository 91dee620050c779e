// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame.Notification
{
    public interface ILinkChange
    {
        bool IsAdded { get; set; }
        bool IsRemoved { get; }

        ICoreObject LinkDestination { get; }
        LinkRelation Relation { get; }
    }
}
