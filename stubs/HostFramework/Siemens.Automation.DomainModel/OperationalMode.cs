// Part of the stand-in for the host framework.
using System;
using System.Collections.Generic;

namespace Siemens.Automation.DomainModel
{
    [Flags]
    public enum OperationalMode
    {
        None = 0,
        Disarmed = 1,
        IsV5
    }
}
