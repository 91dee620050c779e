// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices
{
    public interface IIconService
    {
        dynamic Merge(params object[] args);
        /// <summary>The image as it shows for an inactive (disabled) element.</summary>
        Siemens.Automation.Basics.ImageResource Inactive(Siemens.Automation.Basics.ImageResource image);
    }
}
