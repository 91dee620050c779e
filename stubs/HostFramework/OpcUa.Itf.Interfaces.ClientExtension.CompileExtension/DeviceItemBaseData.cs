// Part of the stand-in for the host framework.
using Siemens.Automation.ObjectFrame;

namespace OpcUa.Itf.Interfaces.ClientExtension.CompileExtension
{
    public class DeviceItemBaseData
    {
        public static readonly RelationId LeadingRedundantPartner = (RelationId)123;

        public static readonly RelationId Children = (RelationId)121;
        public static readonly RelationId Controller = (RelationId)122;
    }
}
