// Part of the stand-in for the host framework.

namespace Siemens.Automation.DomainServices
{
    public enum OnlineStateTransition
    {
        GoOnline,
        GoOffline,
        CheckedAgain,

        ConnectedConfigChanged,

        OfflineOnly,

        WentOnline = GoOnline,

        WentOffline = GoOffline,

        FromOfflineToOnline = GoOnline,

        FromOnlineToOffline = GoOffline
    }
}
