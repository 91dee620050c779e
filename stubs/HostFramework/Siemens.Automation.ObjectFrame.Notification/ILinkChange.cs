// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.ObjectFrame.Notification
{
    public interface ILinkChange
    {
        ICoreObject LinkDestination { get; }
        LinkRelation Relation { get; }
        bool IsRemoved { get; }
        dynamic IsAdded { get; set; }
    }
}
