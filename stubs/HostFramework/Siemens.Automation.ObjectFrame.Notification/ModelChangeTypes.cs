// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.ObjectFrame.Notification
{
    /// <summary>What changed in the model.</summary>
    [Flags]
    public enum ModelChangeTypes
    {
        Attribute = 1,
        LinkModified = 2,
        LinkRemoved = 4,
        ObjectName = 8,
        ObjectDeleted = 16,
        ObjectCreated = 32,
        Compiled = 64
    }
}
