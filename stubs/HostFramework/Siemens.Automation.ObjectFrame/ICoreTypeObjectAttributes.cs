// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame
{
    /// <summary>The type object a core object is made from.</summary>
    public interface ICoreTypeObjectAttributes
    {
        Guid TypeObjectId { get; }

        Guid VersionId { get; }
    }
}
