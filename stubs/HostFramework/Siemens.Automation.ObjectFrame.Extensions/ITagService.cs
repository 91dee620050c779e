// Part of the stand-in for the host framework.
using System.Collections;

namespace Siemens.Automation.ObjectFrame.Extensions
{
    public interface ITagService
    {
        dynamic FindControllerTargetTags(params object[] args);

        bool IsDefaultTagTable(ICoreObject tagTable);

        System.Collections.IList FindControllerTargetTags(ICoreObject controllerTarget, object tagType);

        IList FindControllerTargetTagsByName(object p0, object p1);

        Siemens.Automation.DomainServices.IBLTag GetRelatedCoreTag(ICoreObject tag);
    }
}
