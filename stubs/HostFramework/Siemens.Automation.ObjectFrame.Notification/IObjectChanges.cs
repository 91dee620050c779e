// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.ObjectFrame.Notification
{
    public interface IObjectChanges
    {
        List<dynamic> GetChangedAttributes(params object[] args);
        dynamic GetChangedLinks(params object[] args);
        dynamic IsAttributesChanged { get; set; }
    }
}
