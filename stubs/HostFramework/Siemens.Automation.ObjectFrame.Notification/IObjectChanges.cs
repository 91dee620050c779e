// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Notification
{
    public interface IObjectChanges
    {
        dynamic GetChangedAttributes(params object[] args);
        dynamic GetChangedLinks(params object[] args);
        dynamic IsAttributesChanged { get; set; }
    }
}
