// Part of the stand-in for the host framework.
using System;

namespace Siemens.Automation.CommonServices
{
    public class GetLinkedObjectsFlags
    {
        public static dynamic AllowCrossLinks { get; set; }
        public static dynamic AllowParentLinks { get; set; }
        public static dynamic ExcludeUnmanagedObjects { get; set; }
        public static dynamic HonorPredicateForLinks { get; set; }
        public static dynamic IncludeDeletedObjects { get; set; }
        public static dynamic IncludeTeamReferences { get; set; }
    }
}
