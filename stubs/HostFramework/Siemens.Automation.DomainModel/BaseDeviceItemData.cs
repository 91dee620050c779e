// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace Siemens.Automation.DomainModel
{
    public static class BaseDeviceItemData
    {
        public static readonly RelationId LogicalContainer = (RelationId)111;
        public static readonly RelationId Elements = (RelationId)112;
    }
}
