// Part of the stand-in for the host framework.

namespace Siemens.Automation.Basics
{
    public enum ListChangedReason
    {
        Reset,
        ItemAdded,
        ItemRemoved,
        ItemChanged,
        Inserted = ItemAdded
    }
}
