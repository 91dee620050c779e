// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Extensions
{
    public interface ITagService
    {
        dynamic FindControllerTargetTags(params object[] args);
    }
}
