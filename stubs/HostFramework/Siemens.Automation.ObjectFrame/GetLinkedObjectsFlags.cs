// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame
{
    public enum GetLinkedObjectsFlags
    {
        FollowUp,
        FollowDown,
        ConsiderHomeRelation,
        ConsiderPaste,
        NoNewConnection,
        Arbitrary,
        FilterLoadAll,

        AllowCrossLinks,

        AllowParentLinks,

        ExcludeUnmanagedObjects,

        HonorPredicateForLinks,

        IncludeDeletedObjects,

        IncludeTeamReferences,
        None = 0
    }
}
