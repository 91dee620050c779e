// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics.Browsing
{
    public enum SortDirection
    {
        Ascending,
        Descending,
        None
    }
}
