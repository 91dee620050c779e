// Part of the stand-in for the host framework.
using System.Collections.Generic;
using Siemens.Welrator.HwConfiguration.Connections.Block.Base;

namespace Siemens.Automation.ObjectFrame.Notification
{
    public interface IObjectChanges
    {
        bool IsAttributesChanged { get; }
        IEnumerable<IAttributeChange> GetChangedAttributes();
        bool IsLinksChanged { get; }
        IEnumerable<ILinkChange> GetChangedLinks();
    }
}
