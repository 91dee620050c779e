// Part of the stand-in for the host framework.
using System.Collections.Generic;

namespace Siemens.Automation.ObjectFrame.Notification
{
    public interface IObjectChanges
    {
        dynamic GetChangedAttributes(params object[] args);
        dynamic GetChangedLinks(params object[] args);

        bool IsAttributesChanged { get; }

        IEnumerable<IAttributeChange> GetChangedAttributes();

        bool IsLinksChanged { get; }

        IEnumerable<ILinkChange> GetChangedLinks();
    }
}
