// Part of the stand-in for the host framework.

namespace Siemens.Automation.ObjectFrame.Meta
{
    public static class DeviceItemData
    {
        public static readonly RelationId Container = (RelationId)141;

        public static dynamic Elements { get; set; }
    }
}
