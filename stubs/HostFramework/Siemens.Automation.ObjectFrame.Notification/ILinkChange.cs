// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Notification
{
    public interface ILinkChange
    {
        dynamic IsAdded { get; set; }
        dynamic IsRemoved { get; set; }
        dynamic LinkDestination { get; set; }
        dynamic Relation { get; set; }
    }
}
