// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices
{
    [Flags]
    public enum GetLinkedObjectsFlags
    {
        None = 0,
        AllowCrossLinks = 1,
        AllowParentLinks = 2,
        ExcludeUnmanagedObjects = 4,
        HonorPredicateForLinks = 8,
        IncludeDeletedObjects = 16,
        IncludeTeamReferences = 32
    }
}
