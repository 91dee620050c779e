// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.ObjectFrame.Notification
{
    [Flags]
    public enum ModelChangeTypes
    {
        None = 0,
        New = 1,
        Deleted = 2,
        Deletion = Deleted,
        Particle = 4
    }
}
