// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.ObjectFrame.Extensions
{
    public interface ITagService
    {
        bool IsDefaultTagTable(ICoreObject tagTable);
        System.Collections.IList FindControllerTargetTags(ICoreObject controllerTarget, object tagType);
        Siemens.Automation.DomainServices.IBLTag GetRelatedCoreTag(ICoreObject tag);
    }
}
