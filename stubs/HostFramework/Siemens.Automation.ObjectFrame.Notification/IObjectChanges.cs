// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;
using Siemens.Welrator.PlcLanguages.Public.BlockInterface;

namespace Siemens.Automation.ObjectFrame.Notification
{
    public interface IObjectChanges
    {
        bool IsAttributesChanged { get; }
        IEnumerable<IAttributeChange> GetChangedAttributes();
        IEnumerable<ILinkChange> GetChangedLinks();
    }
}
